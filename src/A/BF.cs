namespace A
{
	/// <summary>
	/// The panel navigator of a stage: PanelStack under the name the stages call it, holding their
	/// AF panels. A() closes the current panel, B() closes it the other way round and D() goes
	/// back to the previous one.
	/// </summary>
	public sealed class BF
	{
		protected PanelStack stack = new PanelStack();

		public AF Current
		{
			get { return this.stack.Current as AF; }
		}

		public void A(AF panel)
		{
			this.stack.Show(panel);
		}

		public void A()
		{
			this.stack.CloseCurrent();
		}

		public void B()
		{
			this.stack.CloseCurrentReversed();
		}

		public void D()
		{
			this.stack.GoBack();
		}

		public int cio()
		{
			return this.stack.GetDepth();
		}
	}
}
