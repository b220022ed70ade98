namespace A
{
	public delegate void YV(EDayTime a);
}
