// Stand-in for the Invector third-person controller asset: the player's controller component and
// the joystick whose movement the game stops.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
    }
}

public class InvectorJoystick : MonoBehaviour
{
    public bool stopMovement;
}
