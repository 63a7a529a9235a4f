/// <summary>
/// The player's speed along the route. Enemy cars move relative to it, and button steering needs
/// more than 2.
/// </summary>
public class RouteClass {

	public static float CarSpeed;
}
