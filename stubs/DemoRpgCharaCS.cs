// Stand-in for the character pack's movement script, which the project only turns off and on.
using UnityEngine;

public class DemoRpgCharaCS : MonoBehaviour
{
}
