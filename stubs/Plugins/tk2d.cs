// Stand-in for the 2D toolkit plug-in (sprites, text meshes, sprite animations). The renderer part
// is blank: sprites keep their id, name and colour; animations play their frames at the clip's fps.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public int spriteId;
	public string spriteName = "";
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; spriteName = newSpriteId.ToString(); }
	/// <summary>
	/// Changes only the name and leaves spriteId as it was, whereas the real toolkit looks the name
	/// up in the sprite collection and sets the matching id.
	/// </summary>
	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public void Commit() { }
}

public class tk2dSpriteAnimationFrame
{
	public int spriteId;
	public string eventInfo = "";
	public bool triggerEvent;
}

public class tk2dSpriteAnimationClip
{
	public string name = "";
	public float fps = 30f;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];

	public tk2dSpriteAnimationClip() { }

	public tk2dSpriteAnimationClip(tk2dSpriteAnimationClip source)
	{
		name = source.name;
		fps = source.fps;
		frames = (tk2dSpriteAnimationFrame[])source.frames.Clone();
	}

	public tk2dSpriteAnimationFrame GetFrame(int frame) { return frames[frame]; }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
	tk2dSpriteAnimationClip playing;
	float clipTime;
	int frame = -1;


	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip clip in clips) if (clip.name == name) return clip;
		return null;
	}

	public void Play() { if (clips.Count > 0) Play(clips[0]); }
	public void Play(string name) { Play(GetClipByName(name)); }
	public void Play(tk2dSpriteAnimationClip clip) { PlayFrom(clip, 0f); }
	public void PlayFrom(float time) { PlayFrom(playing ?? (clips.Count > 0 ? clips[0] : null), time); }
	public void PlayFrom(string name, float time) { PlayFrom(GetClipByName(name), time); }

	public void PlayFrom(tk2dSpriteAnimationClip clip, float time)
	{
		playing = clip;
		clipTime = time * (clip == null ? 0f : clip.fps);
		frame = -1;
	}

	void Update()
	{
		if (playing == null) return;
		tk2dSpriteAnimationClip clip = playing;
		clipTime += Time.deltaTime * clip.fps;
		int reached = Math.Min((int)clipTime, clip.frames.Length - 1);
		while (frame < reached)
		{
			frame++;
			tk2dSpriteAnimationFrame f = clip.frames[frame];
			if (f.triggerEvent && AnimationEventTriggered != null) AnimationEventTriggered(this, clip, frame);
		}
		// Every clip here stops after its last frame and raises AnimationCompleted, while the real
		// toolkit's clips carry a wrap mode, and a looping clip never completes.
		if (clipTime >= clip.frames.Length && playing == clip)
		{
			playing = null;
			if (AnimationCompleted != null) AnimationCompleted(this, clip);
		}
	}
}
