namespace A
{
	/// <summary>
	/// The battle's resources, one XV per EBattleResource (ChaosFood, Rage, OrderFood, Faith): B
	/// sets an amount, D and cja add to it, C and cjb take from it, A reads it.
	/// </summary>
	public sealed class DG
	{
		/// <summary>
		/// The amount each resource counter highlights at. Nothing in the code gives these
		/// values, so they stay at int's default.
		/// </summary>
		protected static int[] highlightAmounts = new int[(int)EBattleResource.MAX];

		protected XV[] resources;

		public DG()
		{
			this.resources = new XV[(int)EBattleResource.MAX];
			for (int i = 0; i < this.resources.Length; i++)
			{
				this.resources[i] = new XV();
			}
		}

		/// <summary>
		/// Indexed by the resource's integer value.
		/// </summary>
		public XV[] Resources
		{
			get { return this.resources; }
		}

		public static int B(EBattleResource resource)
		{
			return DG.highlightAmounts[(int)resource];
		}

		public int A(EBattleResource resource)
		{
			return this.resources[(int)resource].cpm();
		}

		public void B(EBattleResource resource, int amount)
		{
			this.resources[(int)resource].B(amount);
		}

		public void C(EBattleResource resource, int amount)
		{
			this.resources[(int)resource].D(amount);
		}

		public void D(EBattleResource resource, int amount)
		{
			this.resources[(int)resource].C(amount);
		}

		/// <summary>
		/// Adds income and gives back the amount added.
		/// </summary>
		public int cja(EBattleResource resource, int amount)
		{
			this.D(resource, amount);
			return amount;
		}

		public void cjb(EBattleResource resource, int amount)
		{
			this.C(resource, amount);
		}
	}
}
