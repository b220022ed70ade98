/*
 * Reveals text one character at a time as BouncingLetter objects, wrapping words to a width and
 * stopping after a line limit. Show resets the cursor and index and hands the labels of the older
 * fading set to Context.A.A. It then tells the current letters to Disappear and keeps them as the
 * fading set while new text types. Tick animates both sets, then spends banked time to emit
 * characters.
 */
using System;
using System.Collections.Generic;
using static A.TS;
using static A.TS.SS.BL.AL;
using static A.TS.SS.BL.TK;
using UnityEngine;

namespace A
{
	public sealed class TypewriterText
	{
		protected AC context;

		protected FastFont font;

		protected FastTexture fontTexture;

		protected int layer;

		protected float timer;

		protected string text;

		protected int index;

		/// <summary>
		/// Letters from the previous Show, now fading; their labels go to Context.A.A at the next
		/// Show.
		/// </summary>
		protected List<BouncingLetter> oldLetters;

		protected List<BouncingLetter> letters;

		protected float scale;

		protected Vector2 origin;

		protected Vector2 cursor;

		protected float width;

		protected int lineCount;

		protected bool started;

		protected float lineHeight;

		protected Color color;

		protected float startDelay;

		public TypewriterText(AC context, FastFont font, FastTexture fontTexture, float lineHeight, Color color, float scale, int layer)
		{
			this.text = string.Empty;
			this.oldLetters = new List<BouncingLetter>(256);
			this.letters = new List<BouncingLetter>(256);
			this.started = false;
			this.startDelay = TS.SS.BL.AL.ZK.E;
			this.context = context;
			this.font = font;
			this.fontTexture = fontTexture;
			this.lineHeight = lineHeight;
			this.color = color;
			this.scale = scale;
			this.layer = layer;
		}

		public AC Context
		{
			get
			{
				return this.context;
			}
		}

		public float StartDelay
		{
			get
			{
				return this.startDelay;
			}
			set
			{
				this.startDelay = value;
			}
		}

		public void ShowCentered(string text, Vector2 center)
		{
			float x = 0f;
			float y = 0f;
			this.font.A(out x, out y, text);
			x *= this.scale * Stage.FixX;
			y *= this.scale * Stage.FixY;
			this.Show(text, new Vector2(center.x - x / 2f, center.y - y / 2f), x);
		}

		public void Show(string text, Vector2 topLeft, float width)
		{
			this.text = text;
			this.index = 0;
			// Only the first Show types at once; later ones start the timer at -StartDelay, so new
			// letters wait that long.
			this.timer = ((!this.started) ? 0f : (0f - this.startDelay));
			this.started = true;
			this.lineCount = 0;
			this.origin = topLeft;
			this.cursor = topLeft;
			this.width = width;
			foreach (BouncingLetter oldLetter in this.oldLetters)
			{
				this.Context.A.A(oldLetter.Label);
			}
			this.oldLetters.Clear();
			foreach (BouncingLetter letter in this.letters)
			{
				letter.Disappear();
			}
			this.oldLetters = this.letters;
			this.letters = new List<BouncingLetter>(256);
		}

		public bool IsTyping()
		{
			return this.index < this.text.Length;
		}

		/// <summary>
		/// Returns the run of letters from start plus the non-letter run after it, up to the next
		/// letter or newline. For example, "hello, world" from 0 gives "hello, " and "abc123def"
		/// gives "abc123"; a leading newline is returned alone.
		/// </summary>
		protected string GetWord(string text, int start)
		{
			int num = 0;
			bool flag = false;
			while (start + num < text.Length)
			{
				char c = text[start + num];
				if (c == '\n')
				{
					if (num == 0)
					{
						num++;
					}
					break;
				}
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= 'á' && c <= 'ž') || c == '&' || c == '+' || c == '-' || c == '!')
				{
					if (flag)
					{
						break;
					}
				}
				else
				{
					flag = true;
				}
				num++;
			}
			return text.Substring(start, num);
		}

		protected float GetPause(string character)
		{
			if (character == ".")
			{
				return TS.SS.BL.AL.ZK.B;
			}
			if (character == ",")
			{
				return TS.SS.BL.AL.ZK.C;
			}
			if ("-+%!&".Contains(character))
			{
				return TS.SS.BL.AL.ZK.D;
			}
			return TS.SS.BL.AL.ZK.A;
		}

		public void Advance()
		{
			this.Tick(0.015f);
		}

		protected bool NewLine()
		{
			this.cursor = new Vector2(this.origin.x, this.cursor.y + this.lineHeight);
			this.lineCount++;
			// Exceeding SK.A line breaks ends typing by moving index to the end, and the false
			// result makes Tick stop emitting.
			if (this.lineCount > TS.SS.BL.TK.SK.A)
			{
				this.index = this.text.Length;
				return false;
			}
			return true;
		}

		public void Tick(float deltaTime)
		{
			foreach (BouncingLetter item in this.oldLetters)
			{
				item.Tick(deltaTime);
			}
			foreach (BouncingLetter letter in this.letters)
			{
				letter.Tick(deltaTime);
			}
			if (this.IsTyping())
			{
				this.timer += deltaTime;
			}
			// Each character's net cost is its GetPause value. The loop subtracts ZK.A here and
			// later adds ZK.A minus the pause, so a plain character costs ZK.A and a period costs
			// ZK.B.
			while (this.IsTyping() && this.timer >= TS.SS.BL.AL.ZK.A)
			{
				string character = this.text[this.index].ToString();
				this.timer -= TS.SS.BL.AL.ZK.A;
				if (character == " ")
				{
					float x = 0f;
					float y = 0f;
					this.font.A(out x, out y, ".");
					x *= this.scale;
					this.cursor = new Vector2(this.cursor.x + x, this.cursor.y);
				}
				else if (character == "\n")
				{
					if (!this.NewLine())
					{
						break;
					}
				}
				else
				{
					// Wrapping measures the rest of the word from index, trailing spaces and
					// punctuation included. A word that overruns origin.x + width + 0.35 at its
					// first letter therefore starts a new line.
					string word = this.GetWord(this.text, this.index);
					float x2 = 0f;
					float y2 = 0f;
					this.font.A(out x2, out y2, word);
					x2 *= this.scale * Stage.FixX;
					float num = this.origin.x + this.width + 0.35f;
					if (this.cursor.x + x2 > num && !this.NewLine())
					{
						break;
					}
					float x3 = 0f;
					float y3 = 0f;
					this.font.A(out x3, out y3, character);
					x3 *= this.scale * Stage.FixX;
					Vector2 position = this.cursor + new Vector2(x3, y3) * 0.25f;
					BouncingLetter newLetter = new BouncingLetter(this.Context, position, character, this.font, this.fontTexture, this.color, this.scale, this.layer);
					this.letters.Add(newLetter);
					this.cursor = new Vector2(this.cursor.x + x3, this.cursor.y);
					// Catches the new letter up by the leftover time, so letters emitted together
					// in one long tick start at staggered animation points.
					newLetter.Tick(this.timer);
				}
				this.index++;
				this.timer += TS.SS.BL.AL.ZK.A - this.GetPause(character);
			}
		}
	}
}
