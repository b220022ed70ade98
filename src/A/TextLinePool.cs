namespace A {
    public sealed partial class TextLinePool : ObjectPool<VB> {
        protected AC context;
        public TextLinePool(AC context, int capacity) : base(capacity) {
            this.context = context;
        }
        /// <summary>
        /// Each line is bound to context at creation. C runs on every release.
        /// </summary>
        public override VB Create() {
            VB item = new VB();
            ((K)item).B = context;
            return item;
        }
        /// <summary>
        /// A taken VB is handed out as it was released.
        /// </summary>
        public override void OnTake(VB item) {
        }
        public override void OnRelease(VB item) {
            ((L)item).C();
        }
    }
}
