using UnityEngine;

/// <summary>
/// The hex grid of a battle, in axial coordinates (q, r): every hex with |q|, |r| and |q+r| at
/// most the grid radius. The six neighbours of (q, r) are (q±1, r), (q, r±1), (q+1, r-1) and
/// (q-1, r+1). Our start is (0,-2), the enemy's (0,2).
///
/// Hex ids run row by row, r from -radius to radius, and in each row q from low to high; so a
/// grid of radius R has 3R(R+1)+1 hexes (radius 2: 19, radius 3: 37) whatever is left out.
/// Hexes left out keep their id and position (planets are placed there) but have no
/// connections (null), and no hex lists them as a neighbour. Server battles send their per-hex
/// arrays in this order, so the stand-in server builds its grids with this class too.
///
/// World positions lie on the y=0 plane, 100 apart between neighbours, centre hex at the origin:
/// r runs along +x (our side at -x, the enemy's at +x, as the fleets line up in battle), q
/// along +z.
/// </summary>
public class ArenaBuilder
{
	private const float spacing = 100f;

	private int radius;
	private Vector2[] coords;
	private Vector3[] positions;
	private int[][] connections;
	// Id by (q+radius, r+radius); -1 outside the grid.
	private int[,] ids;

	public ArenaBuilder(int gridRadius, Vector2[] ignoredHexes)
	{
		radius = gridRadius < 0 ? 0 : gridRadius;
		int side = 2 * radius + 1;
		ids = new int[side, side];
		for (int a = 0; a < side; a++)
			for (int b = 0; b < side; b++)
				ids[a, b] = -1;

		int count = 3 * radius * (radius + 1) + 1;
		coords = new Vector2[count];
		positions = new Vector3[count];
		int n = 0;
		for (int r = -radius; r <= radius; r++)
		{
			for (int q = Mathf.Max(-radius, -radius - r); q <= Mathf.Min(radius, radius - r); q++)
			{
				ids[q + radius, r + radius] = n;
				coords[n] = new Vector2(q, r);
				positions[n] = getPosition(coords[n]);
				n++;
			}
		}

		bool[] ignored = new bool[count];
		if (ignoredHexes != null)
		{
			foreach (Vector2 h in ignoredHexes)
			{
				int id = getHexId(Mathf.RoundToInt(h.x), Mathf.RoundToInt(h.y));
				if (id >= 0)
					ignored[id] = true;
			}
		}

		int[] dq = {1, 1, 0, -1, -1, 0};
		int[] dr = {0, -1, -1, 0, 1, 1};
		connections = new int[count][];
		for (int i = 0; i < count; i++)
		{
			if (ignored[i])
				continue;
			int q = (int)coords[i].x;
			int r = (int)coords[i].y;
			int found = 0;
			int[] near = new int[6];
			for (int d = 0; d < 6; d++)
			{
				int id = getHexId(q + dq[d], r + dr[d]);
				if (id >= 0 && !ignored[id])
					near[found++] = id;
			}
			connections[i] = new int[found];
			System.Array.Copy(near, connections[i], found);
		}
	}

	/// <summary>
	/// World position of each hex, by id.
	/// </summary>
	public Vector3[] getHexPos()
	{
		return positions;
	}

	/// <summary>
	/// Ids of each hex's neighbours, by id; null for a hex left out.
	/// </summary>
	public int[][] getConnections()
	{
		return connections;
	}

	/// <summary>
	/// Id of the hex at (q, r), or -1 outside the grid.
	/// </summary>
	public int getHexId(int q, int r)
	{
		if (q < -radius || q > radius || r < -radius || r > radius)
			return -1;
		return ids[q + radius, r + radius];
	}

	/// <summary>
	/// World position of any axial coordinate, inside the grid or not.
	/// </summary>
	public Vector3 getPosition(Vector2 hex)
	{
		return new Vector3(hex.y * spacing * 0.8660254f, 0, (hex.x + hex.y * 0.5f) * spacing);
	}
}
