/*
 * Builds one BoneFinder per ModelBonesType the first time it is asked for, then returns that
 * cached instance on every later call.
 */
using System.Collections.Generic;

public class BonesFinderLoader
{
	static Dictionary<ModelBonesType, BoneFinder> finders = new Dictionary<ModelBonesType, BoneFinder>();

	public static BoneFinder GetBonesFinder(ModelBonesType modelBonesType)
	{
		if (!finders.ContainsKey(modelBonesType))
			finders.Add(modelBonesType, new BoneFinder(modelBonesType));
		return finders[modelBonesType];
	}
}
