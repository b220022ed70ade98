namespace A
{
	public enum CT
	{
	}
}
