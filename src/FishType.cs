/// <summary>
/// The order of these names sets each fish type's integer value.
/// </summary>
public enum FishType
{
    tortoise,hedgehog, big_eyes, peacock, clownfish, bulefish, greenfish, yellowfish, colorcloud, lanternfish, marlin, stonefish, butterfish, fairyfish, xishuai, sliver, gold
}
