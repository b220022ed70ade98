namespace A
{
	public interface IJ
	{
	}
}
