/*
 * Pool of TextLabel items: each new label gets the pool's context through a K cast, and each
 * released label has C() called through an L cast before it is stored again.
 */
namespace A {
    public sealed partial class TextLinePool : ObjectPool<TextLabel> {
        protected AC context;
        public TextLinePool(AC context, int capacity) : base(capacity) {
            this.context = context;
        }
        public override TextLabel Create() {
            TextLabel item = new TextLabel();
            ((K)item).B = context;
            return item;
        }
        /// <summary>
        /// A taken TextLabel is handed out as it was released.
        /// </summary>
        public override void OnTake(TextLabel item) {
        }
        public override void OnRelease(TextLabel item) {
            ((L)item).C();
        }
    }
}
