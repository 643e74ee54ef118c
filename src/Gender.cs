/// <summary>
/// The player's gender. Male must stay 0: the server gets (int)Gender == 0 ? 1 : 2, and role model 0 is the male one.
/// </summary>
public enum Gender
{
    Male = 0,
    Female = 1
}
