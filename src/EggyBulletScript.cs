/// <summary>
/// An eggy from an eggy pot: flies to the fruit GrowEggyRandom picked and turns it into a new eggy.
/// </summary>
public class EggyBulletScript : CubeTypeBulletScript {
}
