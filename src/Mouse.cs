/*
 * Shows this object only while the shared static counter number is positive, and makes it trail a
 * target transform.
 */
using UnityEngine;

public class Mouse : MonoBehaviour
{
    public static bool disabled;
    public static int number;

    private Transform target;

    public void Beginning(Transform transform)
    {
        target = transform;
        Actualize();
    }

    private bool Actualize()
    {
        gameObject.SetActive(number > 0);
        return number >= 0;
    }

    public bool ChangeNumber(int value)
    {
        if (disabled)
        {
            return false;
        }
        number += value;
        bool check = Actualize();
        // Visibility and the result use the unclamped value: from 0, adding -1 hides it and
        // returns false, then number is clamped back to 0.
        number = Mathf.Clamp(number, 0, 1);
        return check;
    }

    public void Disable()
    {
        // Runs before disabled is set, since ChangeNumber is ignored afterwards.
        ChangeNumber(-10);
        disabled = true;
    }

    public void Enable()
    {
        disabled = false;
    }

    private void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, target.position, 0.08f);
        transform.rotation = target.rotation;
    }
}
