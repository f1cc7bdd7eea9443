/// <summary>
/// Keys and factors of the saved game.
/// </summary>
public static class Parameters
{
    public static string bankBalance = "bankBalance";

    // Saved amounts are multiplied by this.
    public static int standardSaveMultiplier = 3;

    // The character numbers of developer 0 and developer 1.
    public static int[] devNumber = new int[] { 10, 11 };
}
