/*
 * Holds battle settings as plain public fields: forty-two integers, two floats and two flags, with
 * no logic beyond construction. Only Flag1 gets a value in the constructor, and every other field
 * keeps its type default until a caller sets it.
 */
namespace A
{
	public sealed class BattleValues
	{
		public int Value1;
		public int Value2;
		public int Value3;
		public int Value4;
		public int Value5;
		public int Value6;
		public int Value7;
		public int Value8;
		public int Value9;
		public int Value10;
		public int Value11;
		public int Value12;
		public int Value13;
		public int Value14;
		public int Value15;
		public bool Flag1;
		public float Amount1;
		public bool Flag2;
		public int Value16;
		public int Value17;
		public int Value18;
		public int Value19;
		public int Value20;
		public int Value21;
		public int Value22;
		public int Value23;
		public int Value24;
		public int Value25;
		public int Value26;
		public int Value27;
		public int Value28;
		public int Value29;
		public int Value30;
		public int Value31;
		public int Value32;
		public int Value33;
		public int Value34;
		public int Value35;
		public int Value36;
		public int Value37;
		public int Value38;
		public int Value39;
		public float Amount2;
		public int Value40;
		public int Value41;
		public int Value42;

		public BattleValues()
		{
			// Flag1 is true when the looked-up integer is anything but zero.
			Flag1 = EW.A(19969) != 0;
		}
	}
}
