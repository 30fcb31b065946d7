// Stand-in for the Unity engine (UnityEngine): a curve of keys, evaluated as cubic Hermite segments and clamped at its ends.
namespace UnityEngine
{
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public static AnimationCurve Linear(float t0, float v0, float t1, float v1)
		{
			float s = (v1 - v0) / (t1 - t0);
			return new AnimationCurve(new Keyframe(t0, v0, s, s), new Keyframe(t1, v1, s, s));
		}

		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe k0 = keys[i - 1], k1 = keys[i];
				if (t > k1.time) continue;
				float d = k1.time - k0.time, u = (t - k0.time) / d, u2 = u * u, u3 = u2 * u;
				return (2 * u3 - 3 * u2 + 1) * k0.value + (u3 - 2 * u2 + u) * d * k0.outTangent
					+ (-2 * u3 + 3 * u2) * k1.value + (u3 - u2) * d * k1.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}
}
