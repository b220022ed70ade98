/*
 * Free-list pool: Take reuses the most recently released item or builds one with Create, and
 * Release runs OnRelease before storing the item again. Subclasses supply the three hooks.
 */
namespace A {
    public abstract class ObjectPool<TItem> where TItem : class {
        protected System.Collections.Generic.LinkedList<TItem> freeItems;
        protected int createdCount;
        protected int capacity;
        protected float screenWidth;
        protected float screenHeight;
        public abstract TItem Create();
        public abstract void OnTake(TItem item);
        public abstract void OnRelease(TItem item);
        public ObjectPool(int capacity) {
            freeItems = new System.Collections.Generic.LinkedList<TItem>();
            this.capacity = capacity;
            screenWidth = Stage.ScreenWidth;
            screenHeight = Stage.ScreenHeight;
        }
        protected void Add(TItem item) {
            freeItems.AddLast(item);
        }
        public TItem Take() {
            TItem item = null;
            // Items come off the end that Release appends to, so reuse is last-in first-out;
            // createdCount grows only on the Create path.
            if (freeItems.Count > EW.A(2312)) {
                item = freeItems.Last.Value;
                freeItems.RemoveLast();
            } else {
                item = Create();
                createdCount += EW.A(2316);
            }
            OnTake(item);
            return item;
        }
        public void Release(TItem item) {
            OnRelease(item);
            freeItems.AddLast(item);
        }
        public void Prewarm() {
            // Capacity is only a prewarm target: Prewarm fills the free list up to it without
            // touching createdCount, and Take still creates past it.
            while (freeItems.Count < capacity) {
                Add(Create());
            }
        }
    }
}
