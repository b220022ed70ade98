namespace A {
    public sealed partial class EffectPool : ObjectPool<NB> {
        protected AC context;
        public EffectPool(AC context, int capacity) : base(capacity) {
            this.context = context;
        }
        /// <summary>
        /// Each effect is bound to context once, at creation. C runs on every release.
        /// </summary>
        public override NB Create() {
            NB item = new NB();
            ((K)item).B = context;
            return item;
        }
        /// <summary>
        /// A taken NB is handed out as it was released.
        /// </summary>
        public override void OnTake(NB item) {
        }
        public override void OnRelease(NB item) {
            item.C();
        }
    }
}
