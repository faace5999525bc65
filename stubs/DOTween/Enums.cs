// Replacement for DOTween's enums (DG.Tweening.Ease, LoopType, RotateMode), written for this project.
namespace DG.Tweening
{
    /// <summary>The easing curves. Unset means the default ease (OutQuad).</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart,
        InOutQuart,
        InQuint,
        OutQuint,
        InOutQuint,
        InExpo,
        OutExpo,
        InOutExpo,
        InCirc,
        OutCirc,
        InOutCirc,
        InElastic,
        OutElastic,
        InOutElastic,
        InBack,
        OutBack,
        InOutBack,
        InBounce,
        OutBounce,
        InOutBounce
    }

    public enum LoopType
    {
        /// <summary>Each loop starts again from the start value.</summary>
        Restart,
        /// <summary>Every other loop plays backwards.</summary>
        Yoyo,
        /// <summary>Each loop adds the change of one loop to the previous end value.</summary>
        Incremental
    }

    public enum RotateMode
    {
        /// <summary>The shortest way, never beyond 360°.</summary>
        Fast,
        /// <summary>From the current euler angles to the given ones, beyond 360° if asked.</summary>
        FastBeyond360,
        /// <summary>Adds the given euler angles around the world axes.</summary>
        WorldAxisAdd,
        /// <summary>Adds the given euler angles around the object's own axes.</summary>
        LocalAxisAdd
    }
}
