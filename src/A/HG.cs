namespace A
{
	/// <summary>
	/// The battle's time of day: the day cycle under the names the battle files use. A is the
	/// day time and its timer (the obfuscated build gave both one name), as a Value that converts
	/// to the day time and reads or sets the timer's fraction as its own A. The calls named A and
	/// get_A beside the property are in HGCalls.
	/// </summary>
	public sealed class HG : DayCycle
	{
		public sealed class Value
		{
			private HG time;

			public Value(HG time)
			{
				this.time = time;
			}

			public static implicit operator EDayTime(HG.Value a)
			{
				return a.time.DayTime;
			}

			public static implicit operator int(HG.Value a)
			{
				return (int)a.time.DayTime;
			}

			public static implicit operator US(HG.Value a)
			{
				return a.time.Timer;
			}

			/// <summary>
			/// The timer's fraction.
			/// </summary>
			public float A
			{
				get { return this.time.Timer.get_A(); }
				set { this.time.Timer.set_A(value); }
			}

			/// <summary>
			/// The day time's name.
			/// </summary>
			public override string ToString()
			{
				return this.time.DayTime.ToString();
			}
		}

		public HG.Value A
		{
			get { return new HG.Value(this); }
			set { this.DayTime = value; }
		}

		public void set_A(EDayTime dayTime)
		{
			this.DayTime = dayTime;
		}

		/// <summary>
		/// Seconds played.
		/// </summary>
		public float B()
		{
			return this.GetSeconds();
		}

		public EDayTime cjh()
		{
			return this.GetNext();
		}

		public US cji()
		{
			return this.GetCycleTimer();
		}
	}

	public static class HGCalls
	{
		public static HG.Value get_A(this HG a)
		{
			return a.A;
		}

		public static float get_A(this HG.Value a)
		{
			return a.A;
		}

		public static void set_A(this HG.Value a, float value)
		{
			a.A = value;
		}

		/// <summary>
		/// Advances the time by a step.
		/// </summary>
		public static void A(this HG a, float deltaTime)
		{
			a.Update(deltaTime);
		}
	}
}
