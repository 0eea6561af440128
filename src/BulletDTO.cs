/// <summary>
/// A bullet's properties: how many hits it takes before it is recycled.
/// </summary>
public class BulletDTO
{
	public int MaxBulletHits = 1;
}
