/*
 * Static helpers: an angle between two points, tag tests by substring, bulk
 * Physics.IgnoreCollision against tagged objects, and coroutines that animate a TextMesh as a
 * counting number or a typed-out string.
 */
using UnityEngine;
using System.Collections;

public class UtilMethods
{
    public static float getAngle(Vector2 destVect, Vector2 startVect)
    {
        float dx = destVect.x - startVect.x;
        float dy = destVect.y - startVect.y;
        // Atan2 of the offset from startVect to destVect, in -π to π; from (0,0) to (0,1) gives
        // π/2.
        float ang = Mathf.Atan2(dy, dx);

        return ang; // .Net gives radians
    }

    public static bool checkTag(GameObject[] objectArray, string pTag)
    {
        Debug.Log("in check tag");
        foreach (GameObject obj in objectArray)
        {
            // Substring test: the tag EnemyTank matches pTag Enemy, and the first match returns
            // true.
            if (obj.tag.Contains(pTag))
            {
                return true;
            }
        }
        return false;
    }

    public static bool checkTag(GameObject objectArray, string pTag)
    {
        if (objectArray.tag.Contains(pTag))
        {
            return true;
        }
        return false;
    }

    public static void ignoreCollision(GameObject currentObject, string tag)
    {
        GameObject[] obstacle = GameObject.FindGameObjectsWithTag(tag);
        foreach (GameObject obj in obstacle)
        {
            // Every object with the tag except currentObject itself stops colliding with
            // currentObject.
            if (obj != currentObject)
            {
                Physics.IgnoreCollision(currentObject.collider, obj.collider);
            }
        }
        
    }

    public static void ignoreCollisionForTanks(GameObject currentObject, string tag,GameObject dontIgnore)
    {
        GameObject[] obstacle = GameObject.FindGameObjectsWithTag(tag);
        foreach (GameObject obj in obstacle)
        {
            // Here the skipped object is dontIgnore, not currentObject.
            if (obj != dontIgnore)
            {
                Physics.IgnoreCollision(currentObject.collider, obj.collider);
            }
        }

    }

    public static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
    {
        // Units per second: 0 to 100 over 2 s gives 50; a negative speed takes the counting-down
        // loop.
        float speed = (to - from) / time;

        if (speed > 0)
        {
            while (from < to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
        }
        else
        {
            while (from > to)
            {
                from += speed * Time.deltaTime;
                yield return null;
                txt.text = ((int)from).ToString();
            }
        }
        // The loops can overshoot by up to one frame's step, so the exact target is written last.
        txt.text = ((int)to).ToString();
    }

    public static void AnimateTextString(MonoBehaviour mono,  TextMesh txt, string text, float time)
    {

        mono.StartCoroutine(animateTextCoroutine(txt, text, time));
    }
    static IEnumerator animateTextCoroutine(TextMesh txt, string text, float time)
    {

        // Seconds per character: HELLO over 1 s shows one more letter every 0.2 s.
        float interval = time / text.Length;

        txt.text = string.Empty;

        for (int i = 0; i < text.Length; i++)
        {
            txt.text += text[i];
            yield return new WaitForSeconds(interval);
        }
        txt.text = text;

    }

}
