public class Achievement
{
	public string name_en;
	public string description_en;
	public string name_es;
	public string description_es;
}
