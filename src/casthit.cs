/*
 * Internal record of one hit: an index, a distance and a name.
 */
using UnityEngine;

internal struct casthit {
	public int		index;
	public float	distance;
	public string	name;
}
