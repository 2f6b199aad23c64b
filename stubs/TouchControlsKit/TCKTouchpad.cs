/*
 * Stand-in for the touch-control kit's touch pad: an empty component.
 */
using UnityEngine;

namespace TouchControlsKit
{
    public class TCKTouchpad : MonoBehaviour { }
}
