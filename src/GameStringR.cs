/// <summary>
/// Holds the message expected when clips are bought for an unowned weapon.
/// </summary>
public class GameStringR {

	public static string cantBuyBullet = "Buy the weapon before its clips!";
}
