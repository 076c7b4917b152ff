/// <summary>
/// Supported languages, stored as integers and cycled through for string fallback.
/// </summary>
public enum Language{
	DE,
	EN
}
