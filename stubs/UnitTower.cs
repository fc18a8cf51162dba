// Stand-in for a third-party tower-defence kit's UnitTower (not that kit): a tower with a built
// flag and an upgrade level. SetLevel takes one step up from the level it is given, as SaveManager,
// which passes a saved level less one, expects.
using UnityEngine;

public class UnitTower : MonoBehaviour
{
	public bool built;
	public int level;

	public bool IsBuilt()
	{
		return built;
	}

	public int GetLevel()
	{
		return level;
	}

	public void SetLevel(int lvl)
	{
		level = lvl + 1;
	}
}
