/// <summary>
/// Gun types; their names are the gun objects' tags.
/// </summary>
public enum GunType {Gun1, Gun2, Gun3};
