// Stand-in for a third-party spline package's Spline component (not that package): a path through
// its nodes in order, straight between nodes, with positions and rotations by a 0..1 parameter.
using UnityEngine;

public class Spline : MonoBehaviour
{
	public Transform[] nodes;

	private void Segment(float param, out int index, out float t)
	{
		float along = Mathf.Clamp01(param) * (nodes.Length - 1);
		index = Mathf.Min((int)along, nodes.Length - 2);
		if (index < 0) index = 0;
		t = along - index;
	}

	public Vector3 GetPositionOnSpline(float param)
	{
		if (nodes.Length == 1) return nodes[0].position;
		int i;
		float t;
		Segment(param, out i, out t);
		return Vector3.Lerp(nodes[i].position, nodes[i + 1].position, t);
	}

	public Quaternion GetOrientationOnSpline(float param)
	{
		if (nodes.Length == 1) return nodes[0].rotation;
		int i;
		float t;
		Segment(param, out i, out t);
		return Quaternion.Slerp(nodes[i].rotation, nodes[i + 1].rotation, t);
	}

	/// <summary>
	/// The vector from point to the nearest point of the spline: the best of a coarse sampling,
	/// refined iterations times by halving the step around it.
	/// </summary>
	public Vector3 GetShortestConnection(Vector3 point, int iterations)
	{
		int samples = Mathf.Max(2, nodes.Length) * 10;
		float best = 0f;
		float bestDistance = float.MaxValue;
		for (int i = 0; i <= samples; i++)
		{
			float d = Vector3.Distance(GetPositionOnSpline((float)i / samples), point);
			if (d < bestDistance)
			{
				bestDistance = d;
				best = (float)i / samples;
			}
		}
		float step = 1f / samples;
		for (int i = 0; i < iterations; i++)
		{
			step /= 2f;
			foreach (float candidate in new float[] { best - step, best + step })
			{
				float d = Vector3.Distance(GetPositionOnSpline(candidate), point);
				if (d < bestDistance)
				{
					bestDistance = d;
					best = Mathf.Clamp01(candidate);
				}
			}
		}
		return GetPositionOnSpline(best) - point;
	}
}
