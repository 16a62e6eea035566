// Stand-in for the Unity engine: the camera's motion blur effect from the standard assets. Nothing is drawn.
namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : UnityEngine.Behaviour
	{
		public float blurAmount = 0.8f;
	}
}
