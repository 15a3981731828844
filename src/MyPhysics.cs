/*
 * Moves body by box casts instead of rigidbody physics: Position casts a thin box along a
 * direction, cuts the step at the nearest hit outside layer 12 and shifts body. Update applies one
 * gravity step per frame, calls collision when the only hit is a Player, and on landing either
 * calls collision or removes this component. SetValues must run first, because only it fills
 * colliderSize.
 */
using UnityEngine;

public class MyPhysics : MonoBehaviour
{

    [Header("State")]
    public bool gravity = true;
    public float gravityActualStrength;
    public LayerMask layer;

    [Header("Requirement")]
    public Transform body;
    public Collider2D collider;
    [HideInInspector]
    public Vector2 colliderSize;

    public ICollision collision;
    public bool alwaysCollide;

    private bool stop;

    private void Update()
    {
        if (!gravity) return;
        RaycastHit2D[] array = Gravity();
        if (array.Length == 1 && array[0].transform.tag == "Player")
        {
            if (collision != null)
            {
                collision.Collision(this);
            }
            
        }
        else if(gravityActualStrength == 0f)
        {
            if (alwaysCollide)
            {
                collision.Collision(this);
            }
            else
            {
                // Destroy(this) removes only this component, so a landed object stops its gravity
                // checks for good.
                Destroy(this);
            }            
        }
    }

    public RaycastHit2D[] Gravity(bool check = true)
    {
        // Strength grows by Info.gravityStrength per call but is kept at or above
        // Engine.gravityStrength; a stopping hit resets it to zero, which OnTheGround reads.
        gravityActualStrength += Info.gravityStrength;
        if(gravityActualStrength < Engine.gravityStrength)
        {
            gravityActualStrength = Engine.gravityStrength;
        }
        stop = false;
        RaycastHit2D[] array = Position(Vector2.up, gravityActualStrength);
        if(check && stop)
        {
            gravityActualStrength = 0f;
        }
        return array;
    }

    public RaycastHit2D[] Position(Vector2 vector, float distance)
    {
        // The own collider is off during the cast so the box cannot hit itself.
        collider.enabled = false;

        Vector2 size = colliderSize;
        float extend = size.Sum(vector);
        // With extents 0.5 and vector up, x becomes 0.5·-1·-1.8 = 0.9 and y becomes 0.1, a thin
        // box across the motion.
        Vector2 vectorSize = new Vector2(SizeModification(size.x, vector.x), SizeModification(size.y, vector.y));

        int s = (int)Mathf.Sign(distance);
        vector = vector * s;
        // distance becomes a positive per-frame step and vector points the way of travel.
        distance *= s * Time.deltaTime;

        float extendSkin = extend * 0.8f;
        distance += extend + extendSkin;
        RaycastHit2D[] array = Physics2D.BoxCastAll((Vector2)transform.position - vector * extendSkin, vectorSize, 0f, vector, distance, layer);

        if (array.Length > 0)
        {
            float temp = distance;
            foreach (RaycastHit2D e in array)
            {
                if (e.transform.gameObject.layer == 12)
                {
                    continue;
                }
                stop = true;
                float value = e.distance + 0.055f;
                if (value > extendSkin && value < temp)
                {
                    temp = value;
                }
            }
            distance = temp;
        }

        ExtDebug.DrawBoxCast2D((Vector2)transform.position - vector * extendSkin, vectorSize, 0f, vector, distance, Color.blue);

        // Example: extend 0.5, skin 0.4, step 0.2 gives a cast of 1.1; a hit at 0.9 yields 0.955,
        // moving body 0.055, while a hit at 0.6 yields a move of -0.245, pushing body back.
        Vector3 v = vector * (distance - extend - extendSkin);
        body.position += v;

        collider.enabled = true;

        return array;
    }

    public void Rotation(Transform model, float value)
    {
        model.eulerAngles = new Vector3(0, 90 * Mathf.Sign(value));
    }

    public bool GetUpAvability()
    {
        return !BoxCast(Vector2.up, 1.0f);
    }

    public bool JumpAvability()
    {
        return !BoxCast(Vector2.up, 2.0f);
    }

    public bool BoxCast(Vector2 vector, float distance)
    {
        // Uses Info.general.layerObstacle rather than the layer field, so GetUpAvability and
        // JumpAvability test obstacles only.
        return Physics2D.BoxCast(transform.position, colliderSize, 0f, vector, distance, Info.general.layerObstacle);
    }

    public bool OnTheGround()
    {
        return gravityActualStrength == 0f;
    }

    private float SizeModification(float size, float vector)
    {
        float value = size * (vector - 1f) * -1.8f;
        value += 0.1f * vector;
        return value;
    }

    public void SetValues(LayerMask layer)
    {
        colliderSize = collider.bounds.extents;
        this.layer = layer;
    }

}
