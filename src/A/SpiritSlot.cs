/*
 * Mutable holder pairing a UU spirit with an amount, plus an enabled flag and an index that start
 * at false and zero; every property reads and writes its field directly.
 */
namespace A
{
	public sealed class SpiritSlot
	{
		private UU spirit = (UU)EW.A(16337);

		protected int amount;

		protected bool enabled;

		protected int index;

		public SpiritSlot(UU spirit, int amount)
		{
			this.spirit = spirit;
			this.amount = amount;
		}

		public UU Spirit
		{
			get { return this.spirit; }
			set { this.spirit = value; }
		}

		public int Amount
		{
			get { return this.amount; }
			set { this.amount = value; }
		}

		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}
	}
}
