/*
 * A tk2dSpriteAnimator whose LateUpdate override is empty, so nothing runs from Unity's LateUpdate
 * callback on this component.
 */
using UnityEngine;

namespace VellaDor.Utilities
{

    public class tk2dSpriteAnimatorWithTimeController : tk2dSpriteAnimator
    {
        public override void LateUpdate()
        {
        }
    }
}
