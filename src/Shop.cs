/// <summary>
/// Deducts count times unitPrice from coins and returns count, or 0 if unaffordable.
/// </summary>
public class Shop {

	public static int Buy(int count, int unitPrice)
	{
		int cost = count * unitPrice;
		if (PlayerRManager.player.coins < cost)
			return 0;
		PlayerRManager.player.setCoins (PlayerRManager.player.coins - cost);
		return count;
	}
}
