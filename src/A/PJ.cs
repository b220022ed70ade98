namespace A
{
    using UnityEngine;

    /// <summary>
    /// Screen input state with a position that is always kept inside the screen by the X and Y
    /// setters.
    /// </summary>
    public sealed class PJ
    {
        protected bool active;
        private bool pressed;
        private int x;
        private int y;
        protected bool held;
        protected Rect area;

        public PJ()
        {
            this.active = EW.A(0xad31) != 0;
            this.area = new Rect();
        }

        /// <summary>
        /// True as soon as any touch began this frame.
        /// </summary>
        public static bool D()
        {
            Touch[] touches = Input.touches;
            for (int i = EW.A(0xace9); i < touches.Length; i += EW.A(0xacf1))
            {
                Touch touch = touches[i];
                if (touch.phase == TouchPhase.Began)
                {
                    return EW.A(0xaced) != 0;
                }
            }
            return (EW.A(0xacf5) != 0);
        }

        public bool Active
        {
            get
            {
                return this.active;
            }
            set
            {
                this.active = value;
            }
        }

        public Rect Area
        {
            get
            {
                return this.area;
            }
            set
            {
                this.area = value;
            }
        }

        public bool Pressed
        {
            get
            {
                return this.pressed;
            }
            set
            {
                this.pressed = value;
            }
        }

        public bool Held
        {
            get
            {
                return this.held;
            }
            set
            {
                this.held = value;
            }
        }

        /// <summary>
        /// Counts touches whose phase is neither of two excluded values.
        /// </summary>
        public static int C()
        {
            int count = EW.A(0xacd1);
            Touch[] touches = Input.touches;
            for (int i = EW.A(0xacd5); i < touches.Length; i += EW.A(0xace5))
            {
                Touch touch = touches[i];
                if (((int) touch.phase != EW.A(0xacd9)) && ((int) touch.phase != EW.A(0xacdd)))
                {
                    count += EW.A(0xace1);
                }
            }
            return count;
        }

        /// <summary>
        /// Goes through the properties so the screen clamp applies.
        /// </summary>
        public void A(int newX, int newY)
        {
            this.X = newX;
            this.Y = newY;
        }

        public int X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = TS.WJ.B(value, EW.A(0xacbd), Stage.ScreenWidth - EW.A(0xacc1));
            }
        }

        public int Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = TS.WJ.B(value, EW.A(0xacc5), Stage.ScreenHeight - EW.A(0xacc9));
            }
        }
    }
}
