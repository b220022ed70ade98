namespace A {
    public sealed partial class IconPool : ObjectPool<TB> {
        protected AC context;
        public IconPool(AC context, int capacity) : base(capacity) {
            this.context = context;
        }
        /// <summary>
        /// Icons are bound to context at creation only. C runs on every release.
        /// </summary>
        public override TB Create() {
            TB item = new TB();
            ((K)item).B = context;
            return item;
        }
        /// <summary>
        /// A taken TB is handed out as it was released.
        /// </summary>
        public override void OnTake(TB item) {
        }
        public override void OnRelease(TB item) {
            ((L)item).C();
        }
    }
}
