// Stand-in for the ballistic trajectory solver (class fts, global; the code also names namespace FTS): launch velocities for arcs under gravity along -y.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FTS { static class UsingOnly { } }

public static class fts
{
	/// <summary>Launch velocities at the given speed that hit a target moving at target_velocity, under gravity
	/// pulling along -y. Returns how many were found (0, 1 or 2); s0 is the earliest hit (the flatter arc).</summary>
	public static int solve_ballistic_arc (Vector3 proj_pos, float proj_speed, Vector3 target_pos, Vector3 target_velocity, float gravity, out Vector3 s0, out Vector3 s1)
	{
		s0 = new Vector3 (0f, 0f, 0f);
		s1 = new Vector3 (0f, 0f, 0f);
		double dx = target_pos.x - proj_pos.x, dy = target_pos.y - proj_pos.y, dz = target_pos.z - proj_pos.z;
		double vx = target_velocity.x, vy = target_velocity.y, vz = target_velocity.z;
		double g = gravity, s = proj_speed;
		// The shot meets the target at time t when |D + V t + (0, g/2, 0) t^2| = s t; squared, a quartic in t.
		double[] poly = {
			g * g / 4,
			g * vy,
			vx * vx + vy * vy + vz * vz + g * dy - s * s,
			2 * (dx * vx + dy * vy + dz * vz),
			dx * dx + dy * dy + dz * dz
		};
		var times = PositiveRoots (poly);
		int found = Math.Min (times.Count, 2);
		for (int i = 0; i < found; i++) {
			double t = times [i];
			var v = new Vector3 ((float)((dx + vx * t) / t), (float)((dy + vy * t) / t + g * t / 2), (float)((dz + vz * t) / t));
			if (i == 0)
				s0 = v;
			else
				s1 = v;
		}
		return found;
	}

	/// <summary>The arc that covers the ground distance at lateral_speed and peaks at the height max_height:
	/// the launch velocity and the gravity that make it. False when the peak lies below either end.</summary>
	public static bool solve_ballistic_arc_lateral (Vector3 proj_pos, float lateral_speed, Vector3 target_pos, float max_height, out Vector3 fire_velocity, out float gravity)
	{
		fire_velocity = new Vector3 (0f, 0f, 0f);
		gravity = 0f;
		double dx = target_pos.x - proj_pos.x, dz = target_pos.z - proj_pos.z;
		double dist = Math.Sqrt (dx * dx + dz * dz);
		if (lateral_speed <= 0f || dist <= 0)
			return false;
		return Arc (proj_pos, dx / dist * lateral_speed, dz / dist * lateral_speed, dist / lateral_speed, target_pos.y, max_height, out fire_velocity, out gravity);
	}

	/// <summary>As above for a target moving at target_velocity: the shot meets it where it will be;
	/// impact_point is that meeting point (set whenever the ground distance can be closed).</summary>
	public static bool solve_ballistic_arc_lateral (Vector3 proj_pos, float lateral_speed, Vector3 target, Vector3 target_velocity, float max_height, out Vector3 fire_velocity, out float gravity, out Vector3 impact_point)
	{
		fire_velocity = new Vector3 (0f, 0f, 0f);
		gravity = 0f;
		impact_point = new Vector3 (0f, 0f, 0f);
		double dx = target.x - proj_pos.x, dz = target.z - proj_pos.z;
		double vx = target_velocity.x, vz = target_velocity.z;
		double s = lateral_speed;
		if (s <= 0)
			return false;
		// Ground meeting time: |Dxz + Vxz t| = s t.
		var times = PositiveRoots (new double[] { vx * vx + vz * vz - s * s, 2 * (dx * vx + dz * vz), dx * dx + dz * dz });
		if (times.Count == 0)
			return false;
		double t = times [0];
		impact_point = new Vector3 ((float)(target.x + vx * t), (float)(target.y + target_velocity.y * t), (float)(target.z + vz * t));
		return Arc (proj_pos, (dx + vx * t) / t, (dz + vz * t) / t, t, impact_point.y, max_height, out fire_velocity, out gravity);
	}

	// Rises from start.y to peak and falls to endY in time t: g from sqrt(2a/g) + sqrt(2b/g) = t, vy from vy^2 = 2 g a.
	static bool Arc (Vector3 start, double velX, double velZ, double t, double endY, double peak, out Vector3 fire_velocity, out float gravity)
	{
		fire_velocity = new Vector3 (0f, 0f, 0f);
		gravity = 0f;
		double a = peak - start.y, b = peak - endY;
		if (a < 0 || b < 0 || t <= 0)
			return false;
		double sum = Math.Sqrt (a) + Math.Sqrt (b);
		double g = 2 * sum * sum / (t * t);
		fire_velocity = new Vector3 ((float)velX, (float)Math.Sqrt (2 * g * a), (float)velZ);
		gravity = (float)g;
		return true;
	}

	const double Eps = 1e-9;

	// Real roots t > 0 of the polynomial (coefficients from the highest power), in ascending order.
	static List<double> PositiveRoots (double[] poly)
	{
		int start = 0;
		double scale = 0;
		foreach (double c in poly)
			scale = Math.Max (scale, Math.Abs (c));
		while (start < poly.Length - 1 && Math.Abs (poly [start]) <= scale * 1e-12)
			start++;
		var p = new double[poly.Length - start];
		Array.Copy (poly, start, p, 0, p.Length);
		var roots = new List<double> ();
		if (p.Length < 2)
			return roots;
		double bound = 0;
		for (int i = 1; i < p.Length; i++)
			bound = Math.Max (bound, Math.Abs (p [i] / p [0]));
		foreach (double r in RootsIn (p, 0, 1 + bound))
			if (r > Eps && (roots.Count == 0 || r - roots [roots.Count - 1] > Eps))
				roots.Add (r);
		return roots;
	}

	// Roots in [lo, hi]: the derivative's roots split it into monotone pieces, each bisected on a sign change.
	static List<double> RootsIn (double[] p, double lo, double hi)
	{
		var roots = new List<double> ();
		int n = p.Length - 1;
		if (n == 1) {
			double r = -p [1] / p [0];
			if (r >= lo && r <= hi)
				roots.Add (r);
			return roots;
		}
		var d = new double[n];
		for (int i = 0; i < n; i++)
			d [i] = p [i] * (n - i);
		var cuts = new List<double> { lo };
		foreach (double c in RootsIn (d, lo, hi))
			if (c > lo && c < hi)
				cuts.Add (c);
		cuts.Add (hi);
		double tol = 1e-12;
		foreach (double c in p)
			tol = Math.Max (tol, Math.Abs (c) * 1e-12);
		for (int i = 0; i + 1 < cuts.Count; i++) {
			double a = cuts [i], b = cuts [i + 1];
			double fa = Eval (p, a), fb = Eval (p, b);
			if (Math.Abs (fa) <= tol) {
				roots.Add (a);
				continue;
			}
			if (Math.Sign (fa) == Math.Sign (fb))
				continue;
			for (int k = 0; k < 200 && b - a > 1e-12 * Math.Max (1, b); k++) {
				double m = (a + b) / 2, fm = Eval (p, m);
				if (Math.Sign (fm) == Math.Sign (fa)) {
					a = m;
					fa = fm;
				} else
					b = m;
			}
			roots.Add ((a + b) / 2);
		}
		if (Math.Abs (Eval (p, hi)) <= tol)
			roots.Add (hi);
		return roots;
	}

	static double Eval (double[] p, double x)
	{
		double v = 0;
		foreach (double c in p)
			v = v * x + c;
		return v;
	}
}
