// Stand-in for DOTween Pro's DOTweenAnimation component, not the real library: an animation set up
// through public fields (the inspector values) that plays on Start when autoPlay is set and can
// be restarted with DORestart.
using UnityEngine;

namespace DG.Tweening
{
    public enum DOTweenAnimationType { LocalMove, Move, Scale }

    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType = DOTweenAnimationType.LocalMove;
        public Vector3 endValueV3;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public bool autoPlay = true;

        Tweener tween;

        void Start()
        {
            if (autoPlay) CreateTween();
        }

        void CreateTween()
        {
            switch (animationType)
            {
                case DOTweenAnimationType.Move: tween = transform.DOMove(endValueV3, duration); break;
                case DOTweenAnimationType.Scale: tween = transform.DOScale(endValueV3, duration); break;
                default: tween = transform.DOLocalMove(endValueV3, duration); break;
            }
            tween.SetDelay(delay).SetEase(easeType).SetAutoKill(false);
        }

        /// <summary>Plays the animation again from its start value (or from the current one when fromHere).</summary>
        public void DORestart(bool fromHere = false)
        {
            if (tween == null || tween.isKilled) { CreateTween(); return; }
            if (fromHere) tween.RestartFromHere();
            else tween.Restart();
        }
    }
}
