/*
 * Polls Unity input each frame and forwards it as commands to an IControl, which Start sets to the
 * scene's Player.
 */
using UnityEngine;

public class Keyboard : MonoBehaviour, ISteering
{

    public IControl control;
    public void Begin(IControl control)
    {
        this.control = control;
    }

    private void Start()
    {
        control = FindObjectOfType<Player>();
    }

    private void Update()
    {
        if (Input.GetButtonDown("B"))
            control.Slam();
        control.Move(Input.GetAxis("LewyX"));
        if (Input.GetButtonDown("A"))
            control.Jump();
        // Holding B drives Crouch, while its press frame also triggers Slam.
        control.Crouch(Input.GetButton("B"), false);
        if (Input.GetButtonDown("X"))
            control.Attack();
    }
}
