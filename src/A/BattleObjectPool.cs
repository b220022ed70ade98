/*
 * Pool of N items for one battle. ObjectPool decides when Create runs; this class fills in each
 * new item and calls A() on each released one.
 */
namespace A {
    public sealed class BattleObjectPool : ObjectPool<N> {
        protected Battle battle;
        protected AC context;
        protected System.Collections.ArrayList objects;
        protected int kind;
        public BattleObjectPool(Battle battle, AC context, System.Collections.ArrayList objects, int capacity, int kind) : base(capacity) {
            this.battle = battle;
            this.context = context;
            this.objects = objects;
            this.kind = kind;
        }
        public override N Create() {
            N item = new N();
            item.set_A(battle);
            item.set_A(context);
            // Every item receives the same ArrayList reference given to the constructor, so all
            // items share one list.
            item.set_A(objects);
            item.set_A(kind);
            return item;
        }
        public override void OnTake(N item) {
        }
        public override void OnRelease(N item) {
            item.A();
        }
    }
}
