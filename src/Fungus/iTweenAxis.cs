/*
 * Selects one axis, X, Y or Z; None is 0, the default.
 */
using UnityEngine;

namespace Fungus
{
	public enum iTweenAxis { None, X, Y, Z };
}
