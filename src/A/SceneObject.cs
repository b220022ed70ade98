/*
 * Wraps a GameObject together with the material used for tinting and per-object bookkeeping: list
 * nodes, timing values, side, target, index and a QI<SceneObject>.OI cell. Assigning the
 * GameObject through set_A refreshes the cached material, and the Color setter writes new colors
 * into that material. The remaining properties are storage that other code reads and writes.
 */
namespace A {
    public class SceneObject : M {
        protected UnityEngine.Material material;
        protected UnityEngine.Color color;
        /// <summary>
        /// Stored list nodes give owners this object's entry in their linked lists; IsInActiveList
        /// is derived from activeNode.
        /// </summary>
        protected System.Collections.Generic.LinkedListNode<YI.XI> updateNode;
        protected System.Collections.Generic.LinkedListNode<SceneObject> activeNode;
        protected bool hidden;
        protected bool interactive;
        protected float timer;
        protected ESide side;
        protected float startTime;
        protected float duration;
        protected float offset;
        protected float delay;
        protected IJ target;
        protected System.Collections.Generic.LinkedListNode<SceneObject> sideNode;
        protected int index;
        protected QI<SceneObject>.OI cell;
        public SceneObject() {
            color = UnityEngine.Color.white;
            interactive = EW.A(2136) != 0;
        }
        protected UnityEngine.Material GetMaterial() {
            return material;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override UnityEngine.GameObject get_A() {
            return base.get_A();
        }
        [System.Runtime.CompilerServices.SpecialName]
        public override void set_A(UnityEngine.GameObject gameObject) {
            base.set_A(gameObject);
            // The material lookup runs after the base stores the new GameObject, so it follows
            // whichever object was assigned last.
            FindMaterial();
        }
        public void FindMaterial() {
            // With no GameObject, the cached material is left unchanged.
            if (get_A() == null) {
                return;
            }
            UnityEngine.SkinnedMeshRenderer skinnedRenderer = get_A().GetComponentInChildren<UnityEngine.SkinnedMeshRenderer>();
            if (skinnedRenderer != null) {
                material = skinnedRenderer.material;
            }
            // The MeshRenderer on the object itself is checked second, so its material wins over a
            // skinned renderer in children. When neither exists, the previous material stays.
            UnityEngine.MeshRenderer meshRenderer = get_A().GetComponent<UnityEngine.MeshRenderer>();
            if (meshRenderer != null) {
                material = meshRenderer.material;
            }
        }
        public UnityEngine.Color Color {
            get { return color; }
            set {
                // Writes only when TS.XJ.A(color, value) holds; both the material color and the
                // shader color named by DW.A(8606) receive the value.
                if (TS.XJ.A(color, value)) {
                    color = value;
                    UnityEngine.Material currentMaterial = GetMaterial();
                    currentMaterial.color = value;
                    currentMaterial.SetColor(DW.A(8606), value);
                }
            }
        }
        public System.Collections.Generic.LinkedListNode<YI.XI> UpdateNode {
            get { return updateNode; }
            set { updateNode = value; }
        }
        public System.Collections.Generic.LinkedListNode<SceneObject> ActiveNode {
            get { return activeNode; }
            set { activeNode = value; }
        }
        public bool IsInActiveList {
            // True when the null test on activeNode, counted as 1 or 0, equals EW.A(2132).
            get { return (activeNode == null ? 1 : 0) == EW.A(2132); }
        }
        public bool Interactive {
            get { return interactive; }
            set { interactive = value; }
        }
        public float Timer {
            get { return timer; }
            set { timer = value; }
        }
        public ESide Side {
            get { return side; }
            set { side = value; }
        }
        public float StartTime {
            get { return startTime; }
            set { startTime = value; }
        }
        public float Duration {
            get { return duration; }
            set { duration = value; }
        }
        public float Offset {
            get { return offset; }
            set { offset = value; }
        }
        public float Delay {
            get { return delay; }
            set { delay = value; }
        }
        public IJ Target {
            get { return target; }
            set { target = value; }
        }
        public System.Collections.Generic.LinkedListNode<SceneObject> SideNode {
            get { return sideNode; }
            set { sideNode = value; }
        }
        public int Index {
            get { return index; }
            set { index = value; }
        }
        public QI<SceneObject>.OI Cell {
            get { return cell; }
            set { cell = value; }
        }
    }
}
