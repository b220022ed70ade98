namespace A
{
	/// <summary>
	/// Counters of one battle. UH reads them for the missions: A warriors levelled up, B buildings
	/// destroyed, C destroyed while the mission timer runs, D own buildings lost, E to J upgrades
	/// (cottages, temples, towers, slaughterhouses, slave cages, other buildings), K places built,
	/// L and M own and enemy warriors killed, N kills by slave cages, U to BB warriors bought, CB
	/// paid warrior purchases, DB to LB buildings bought, MB new buildings, NB spells and OB
	/// enchantments used, PB buildings repaired, QB kills by towers. aof is seconds of a held
	/// press.
	/// </summary>
	public sealed class GG
	{
		public int A;
		public int B;
		public int C;
		public int D;
		public int E;
		public int F;
		public int G;
		public int H;
		public int I;
		public int J;
		public int K;
		public int L;
		public int M;
		public int N;
		public int O;
		public int Q;
		public int S;
		public int U;
		public int V;
		public int W;
		public int Z;
		public int AB;
		public int BB;
		public int CB;
		public int DB;
		public int EB;
		public int FB;
		public int GB;
		public int HB;
		public int IB;
		public int JB;
		public int KB;
		public int LB;
		public int MB;
		public int NB;
		public int OB;
		public int PB;
		public int QB;
		public int RB;
		public float aof;
	}
}
