namespace A
{
	/// <summary>
	/// An amount of a currency (gold, diamonds, stars) and of a pending reward: cpm reads it, B
	/// sets it, C adds to it, D takes from it. GetValue and Subtract are cpm and D under the
	/// names Shop uses.
	/// </summary>
	public sealed class XV
	{
		private int value;

		public XV()
		{
		}

		public XV(int value)
		{
			this.value = value;
		}

		public int cpm()
		{
			return this.value;
		}

		public void B(int a)
		{
			this.value = a;
		}

		public void C(int a)
		{
			this.value += a;
		}

		public void D(int a)
		{
			this.value -= a;
		}

		public int GetValue()
		{
			return this.cpm();
		}

		public void Subtract(int a)
		{
			this.D(a);
		}
	}
}
