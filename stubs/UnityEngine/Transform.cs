// Stand-in for the game engine's Transform: a hierarchy whose world values follow the parent chain.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentLink;
		internal List<Transform> childList = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentLink; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentLink != null) parentLink.childList.Remove(this);
				parentLink = value;
				if (value != null) value.childList.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentLink == null ? this : parentLink.root; } }
		public int childCount { get { return childList.Count; } }
		public Transform GetChild(int index) { return childList[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(childList).GetEnumerator(); }

		/// <summary>
		/// This matches names of direct children only, so a path such as "a/b" gives null, unlike
		/// Unity's Find, which walks the path.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in childList)
				if (child.name == name) return child;
			return null;
		}

		public Transform FindChild(string name) { return Find(name); }

		public Vector3 position
		{
			get { return parentLink == null ? localPosition : parentLink.TransformPoint(localPosition); }
			set { localPosition = parentLink == null ? value : parentLink.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentLink == null ? localRotation : parentLink.rotation * localRotation; }
			set { localRotation = parentLink == null ? value : Quaternion.Inverse(parentLink.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return parentLink == null ? localScale : Vector3.Scale(parentLink.lossyScale, localScale); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentLink == null ? p : parentLink.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentLink == null ? point : parentLink.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}


		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}
}
