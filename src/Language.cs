public enum Language
{
	ENGLISH,
	SPANISH
}
