/*
 * Interface for predicting next-frame position and Euler-angle changes, each returned as Bounds.
 */
namespace FastShadowReceiver
{
    public interface ITransformPredictor
    {
        UnityEngine.Bounds PredictNextFramePositionChanges();

        UnityEngine.Bounds PredictNextFrameEulerAngleChanges();
    }
}
