namespace A
{
    using UnityEngine;

    /// <summary>
    /// Screen input state with a position that is always kept inside the screen by the X and Y
    /// setters. Game holds it as its Stylus and reads the touch into it each frame (Run).
    /// </summary>
    public sealed class Stylus
    {
        /// <summary>
        /// A and B as the code reads them: A is X, Active or Area, B is Y or Held (the obfuscated
        /// build gave each group one name). A Reading converts to each of them, and setting A or
        /// B from a bool or a Rect sets that one.
        /// </summary>
        public struct Reading
        {
            private int value;
            private bool flag;
            private Rect area;
            private bool isArea;

            public Reading(int value, bool flag, Rect area)
            {
                this.value = value;
                this.flag = flag;
                this.area = area;
                this.isArea = false;
            }

            public static implicit operator int(Stylus.Reading a)
            {
                return a.value;
            }

            public static implicit operator bool(Stylus.Reading a)
            {
                return a.flag;
            }

            public static implicit operator Rect(Stylus.Reading a)
            {
                return a.area;
            }

            public static implicit operator Stylus.Reading(bool a)
            {
                return new Stylus.Reading(0, a, new Rect());
            }

            public static implicit operator Stylus.Reading(Rect a)
            {
                Stylus.Reading reading = new Stylus.Reading(0, false, a);
                reading.isArea = true;
                return reading;
            }

            public bool IsArea
            {
                get { return this.isArea; }
            }
        }

        protected bool active;
        private bool pressed;
        private int x;
        private int y;
        protected bool held;
        protected Rect area;

        public Stylus()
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
        /// Goes through the properties so the screen clamp applies. Named SetPosition beside the
        /// property A.
        /// </summary>
        public void SetPosition(int newX, int newY)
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

        public Stylus.Reading A
        {
            get
            {
                return new Stylus.Reading(this.X, this.active, this.area);
            }
            set
            {
                if (value.IsArea)
                {
                    this.area = value;
                }
                else
                {
                    this.active = value;
                }
            }
        }

        public Stylus.Reading B
        {
            get
            {
                return new Stylus.Reading(this.Y, this.held, this.area);
            }
            set
            {
                this.held = value;
            }
        }

        public bool Enabled
        {
            get { return this.active; }
            set { this.active = value; }
        }

        public void set_A(bool value)
        {
            this.active = value;
        }

        public void set_B(bool value)
        {
            this.held = value;
        }

        /// <summary>
        /// Reads the first touch: its position (y counted down from the top, as the sprites
        /// place themselves), Held while it is down, Pressed on the frame it began. While not
        /// active, or without a touch, nothing is held and the position stays.
        /// </summary>
        public void Run()
        {
            Touch[] touches = Input.touches;
            if (!this.active || touches.Length == 0)
            {
                this.held = false;
                this.pressed = false;
                return;
            }
            Touch touch = touches[0];
            this.SetPosition((int)touch.position.x, Screen.height - (int)touch.position.y);
            this.held = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
            this.pressed = touch.phase == TouchPhase.Began;
        }
    }

    /// <summary>
    /// The accessor calls on Stylus beside its properties A and B.
    /// </summary>
    public static class PJCalls
    {
        public static Stylus.Reading get_A(this Stylus a)
        {
            return a.A;
        }

        public static Stylus.Reading get_B(this Stylus a)
        {
            return a.B;
        }
    }
}
