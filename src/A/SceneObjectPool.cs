/*
 * Pools clones of one prefab. Create instantiates the prefab, copies its name and sets its active
 * flag. OnTake and OnRelease each set that flag from their own EW.A value compared with zero.
 */
namespace A {
    public sealed class SceneObjectPool : ObjectPool<SceneObject> {
        protected AC context;
        protected UnityEngine.GameObject prefab;
        public SceneObjectPool(AC context, UnityEngine.GameObject prefab, int capacity) : base(capacity) {
            this.context = context;
            this.prefab = prefab;
        }
        public override SceneObject Create() {
            SceneObject item = new SceneObject();
            ((K)item).B = context;
            item.set_A((UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab));
            item.get_A().name = prefab.name;
            item.get_A().active = EW.A(2300) != 0;
            return item;
        }
        public override void OnTake(SceneObject item) {
            item.get_A().active = EW.A(2304) != 0;
        }
        public override void OnRelease(SceneObject item) {
            item.get_A().active = EW.A(2308) != 0;
        }
    }
}
