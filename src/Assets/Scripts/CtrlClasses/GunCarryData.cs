/// <summary>
/// Bundles the handgun, rifle and shotgun types a character carries.
/// </summary>
public class GunCarryData
{
	public HandGunType handGunType;
	public RifleType rifleType;
	public ShotgunType shotgunType;

	public GunCarryData(HandGunType _handGunType, RifleType _rifleType, ShotgunType _shotgunType)
	{
		handGunType = _handGunType;
		rifleType = _rifleType;
		shotgunType = _shotgunType;
	}
}
