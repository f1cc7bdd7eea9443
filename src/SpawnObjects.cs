/// <summary>
/// The kinds that a Spawn placeholder can put in the level.
/// </summary>
public enum SpawnObjects
{
    Enemy,
    Civilian,
    Banker,
    Trap,
    Loot,
    Animal,
    Box,
    Cactus,
    GoldNugget,
    GoldChest,
    Piano,
    Rock,
    Toilet,
    Tnt,
    Well
}
