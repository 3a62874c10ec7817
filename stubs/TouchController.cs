// Stand-in for the touch-control package's manager on the "CONTROL-FREAK" object: it only turns
// itself off and on.
using UnityEngine;

public class TouchController : MonoBehaviour
{
    public void DisableController() => enabled = false;

    public void EnableController() => enabled = true;
}
