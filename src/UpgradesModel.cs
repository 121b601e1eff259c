/// <summary>
/// Upgrade results of the balance, held by BalanceModel beside the wave and boss models.
/// </summary>
public class UpgradesModel
{
}
