/*
 * Pools labels: Create makes each one unattached, and World.Objects holds it while taken.
 */
namespace GameWorld
{
	public sealed class LabelObjectPool : WorldObjectPool<Label>
	{
		public LabelObjectPool(World world, int size) : base(world, size)
		{
		}

		public override Label Create()
		{
			return new Label();
		}
	}
}
