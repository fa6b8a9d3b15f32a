public enum ZMBLogEventType
{
	GAME_SESSION_START
}
