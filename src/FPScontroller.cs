using UnityEngine;
// The player's controller: FPSinput writes its inputs every frame.
public class FPScontroller : MonoBehaviour
{
    public GameObject lookObj;
    public Vector3 inputMoveDirection;
    public bool inputRun;
    public bool inputJump;
    public bool inputCrouch;
    public bool inputProne;
}
