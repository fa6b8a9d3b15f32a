public enum UserManagementMode
{
	LOAD
}
