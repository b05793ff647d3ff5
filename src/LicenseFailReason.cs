/// <summary>
/// Lists reasons a license can fail; None, the first member, is the zero default.
/// </summary>
public enum LicenseFailReason
{
	None,
	NotFound,
	Invalid,
	WrongHID,
	Expired,
	NotYetUsable,
	Invalidated,
	RegistryReadError,
	RegistryWriteError,
	Unexpected
}
