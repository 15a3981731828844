/*
 * Slides model from its current local position toward a target over about one second; Begin moves
 * it three units back and later enables collider, End returns it to the origin and disables it.
 */
using System.Collections;
using UnityEngine;

public class Mechanism : MonoBehaviour
{

    public Transform model;
    public Collider2D collider;

    private IEnumerator Animation(Vector3 a, Vector3 b, bool value, float disable)
    {
        float timeMax = 1f;
        float timeLerp = 0f;
        bool isChecked = false;
        while (timeLerp < timeMax)
        {
            yield return new WaitForFixedUpdate();
            // The collider switches 0.2 seconds after timeLerp first passes disable, so about 1.15
            // s into Begin and 0.25 s into End.
            if (!isChecked && disable < timeLerp)
            {
                isChecked = true;
                StartCoroutine(EnableCollider(value));
            }
            timeLerp += Time.deltaTime;
            // Vector3.Lerp clamps t at 1, so the last step lands exactly on b.
            model.localPosition = Vector3.Lerp(a, b, timeLerp);
        }
    }

    public void Begin()
    {
        StartCoroutine(Animation(model.localPosition, Vector3.back * 3, true, 0.95f));
    }

    private IEnumerator EnableCollider(bool value)
    {
        yield return new WaitForSeconds(0.2f);
        collider.enabled = value;
    }

    public void End()
    {
        StartCoroutine(Animation(model.localPosition, Vector3.zero, false, 0.05f));
    }
}
