/*
 * Shared helpers for the rest of the game, added to the partial class TS next to its SS tuning
 * tables. A(string) routes log text to an Android wrapper or Unity's console. VJ draws repeatable
 * random numbers by keeping its own copy of Unity's global seed. WJ collects maths helpers:
 * clamping, interpolation, angles, coordinate packing and seconds from a fixed reference time. XJ
 * loads text and textures from Resources TextAssets, merges colour and alpha images, signs strings
 * with an MD5 suffix and builds placed UI nodes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

namespace A
{
	public static partial class TS
	{
		/// <summary>
		/// If Game.AndroidWrappers is null, Game.StaticAndroidObjects is called first to try to
		/// create it; the message goes to Debug.Log only when the wrapper is still null after that
		/// call.
		/// </summary>
		public static void A(string message)
		{
			if(Game.AndroidWrappers == null) {
				Game.StaticAndroidObjects();
			}
			
			if(Game.AndroidWrappers != null) {
				Game.AndroidWrappers.ap(message);
			} else {
				Debug.Log(message);
			}
		}
		
		public static class VJ
		{
			/// <summary>
			/// The seed. A field with get_A/set_A beside it, since callers use both forms.
			/// </summary>
			public static int A;
			
			public static int get_A() { return A; }
			
			public static void set_A(int value) { A = value; }
			
			/// <summary>
			/// Each read loads A into UnityEngine.Random, takes one value and saves the advanced
			/// seed back into A. The same starting A always gives the same sequence, and draws made
			/// elsewhere in between do not affect it. Unity's global Random state is left at this
			/// sequence's position.
			/// </summary>
			public static float Value {
				get {
					UnityEngine.Random.seed = A;
					float result = UnityEngine.Random.value;
					A = UnityEngine.Random.seed;
					return result;
				}
			}
			
			/// <summary>
			/// The int Range excludes max, so B(0, 3) returns 0, 1 or 2, and min equal to max
			/// returns min.
			/// </summary>
			public static int B(int min, int max)
			{
				UnityEngine.Random.seed = A;
				int result = UnityEngine.Random.Range(min, max);
				A = UnityEngine.Random.seed;
				return result;
			}
			
			/// <summary>
			/// The float overload can return either end of the range.
			/// </summary>
			public static float B(float min, float max)
			{
				UnityEngine.Random.seed = A;
				float result = UnityEngine.Random.Range(min, max);
				A = UnityEngine.Random.seed;
				return result;
			}
			
		} //classVJ
		
		public static class WJ
		{
			public static Vector2 A(Vector2 vector)
			{
				// Rotates the vector a quarter turn counter-clockwise: (1, 0) becomes (0, 1), and
				// (0, 1) becomes (-1, 0).
				return new Vector2(-vector.y, vector.x);
			}
			
			public static int A(float value)
			{
				// Adds one EW value, scales by another and rounds; B(int) below divides and then
				// subtracts, the reverse order of these steps.
				int result = Mathf.RoundToInt((value + EW.cgr(45261)) * EW.cgr(45265));
				return result;
			}
			
			public static float B(int value)
			{
				float result = (float)value / EW.cgr(45269) - EW.cgr(45273);
				return result;
			}
			
			public static int A(Vector3 position)
			{
				// Packs two coordinate codes into one int: the x code is shifted left and the y
				// code is added. Because it is added rather than masked, a negative or oversized y
				// code spills into the x bits.
				int result = (A(position.x) << EW.A(45277)) + A(position.y);
				return result;
			}
			
			public static int B(int value, int min, int max)
			{
				// Min is applied before Max, so when min > max the result is always min. B(5, 0,
				// 3) gives Min(5, 3) = 3, then Max(3, 0) = 3.
				return Mathf.Max(Mathf.Min(value, max), min);
			}
			
			public static float C(float value, float min, float max)
			{
				return Mathf.Max(Mathf.Min(value, max), min);
			}
			
			public static Color A(Color from, Color to, float t)
			{
				
				// t is not clamped, and each channel, alpha included, uses its own EW key.
				float red = from.r * (EW.cgr(45281) - t) + to.r * t;
				float green = from.g * (EW.cgr(45285) - t) + to.g * t;
				float blue = from.b * (EW.cgr(45289) - t) + to.b * t;
				float alpha = from.a * (EW.cgr(45293) - t) + to.a * t;
				
				return new Color(red, green, blue, alpha);
			}
			
			public static Color32 A(Color32 color, float factor)
			{
				// factor is not clamped: 200 * 0.5 gives 100, but the byte cast does not saturate
				// a product above 255.
				return new Color32((byte)((float)color.r * factor), (byte)((float)color.g * factor), (byte)((float)color.b * factor), (byte)((float)color.a * factor));
			}
			
			public static int C(int from, int to, float t)
			{
				// Mathf.RoundToInt rounds halves to the even integer, so C(10, 20, 0.25f) gives 10
				// + round(2.5) = 12.
				int result = from + Mathf.RoundToInt((float)(to - from) * t);
				return result;
			}
			
			public static bool A(float first, float second)
			{
				// The comparison is strict, so a difference exactly equal to the EW threshold
				// counts as not equal.
				return Mathf.Abs(first - second) < EW.cgr(45297);
			}
			
			public static float cmt(Vector2 direction)
			{
				direction.x *= EW.cgr(45341);
				// Atan alone covers only half the circle, so the branches below add an offset when
				// x is negative. If x is 0 the division gives plus or minus infinity, and if both
				// parts are 0 the angle is NaN.
				float angle = Mathf.Atan(direction.y / direction.x);
				bool negativeX = direction.x < EW.cgr(45345);
				bool negativeY = direction.y < EW.cgr(45349);
				
				if(negativeY && negativeX) {
					angle += EW.cgr(45353);
				} else if(negativeX) {
					angle = EW.cgr(45357) + angle;
				}
				
				return angle;
			}
			
			public static float B(Vector3 from, Vector3 to)
			{
				Vector2 delta = new Vector2(to.x - from.x, to.y - from.y);
				// Only x and y of the two points are used; z is ignored.
				float angle = (TS.WJ.cmt(delta) + EW.cgr(45361)) * EW.cgr(45365);
				return angle;
			}
			
			public static float C(Vector3 from, Vector3 to)
			{
				Vector3 direction = (to - from).normalized;
				// After normalizing, z lies in [-1, 1]. When from equals to, the direction is
				// zero, and the square root sees only the EW term.
				Vector2 projected = new Vector2(-direction.z, -Mathf.Sqrt(EW.cgr(45369) - direction.z * direction.z));
				float angle = (TS.WJ.cmt(projected) + EW.cgr(45373)) * EW.cgr(45377);
				return angle;
			}
			
			public static float D(float start, float control1, float control2, float end, float t)
			{
				float cubic, quadratic;
				// The coefficients make the result equal start at t = 0 and end at t = 1, because
				// cubic + quadratic + linear + start sums back to end whatever EW returns.
				float linear = EW.cgr(45381) * (control1 - start);
				
				quadratic = EW.cgr(45385) * (control2 - control1) - linear;
				cubic = end - start - linear - quadratic;
				
				return cubic * t * t * t + quadratic * t * t + linear * t + start;
			}
			
			public static float D(Vector2 from, Vector2 to)
			{
				return (to - from).magnitude;
			}
			
			public static bool A(Vector2 first, Vector2 second, Vector2 origin)
			{
				Vector2 offset = first - origin;
				// Squared lengths are compared to avoid a square root; a tie returns false.
				return offset.sqrMagnitude < (second - origin).sqrMagnitude;
			}
			
			public static bool A(Vector3 first, Vector3 second, Vector3 origin)
			{
				Vector3 offset = first - origin;
				return offset.sqrMagnitude < (second - origin).sqrMagnitude;
			}
			
			public static Vector3 E(Vector3 position)
			{
				// Mathf.Floor rounds toward negative infinity, so -1.5 becomes -2 while 1.5
				// becomes 1; z is kept as it is.
				return new Vector3(Mathf.Floor(position.x), Mathf.Floor(position.y), position.z);
			}
			
			public static int A(List<int> values)
			{
				if(values != null) {
					// The search starts from an EW value rather than the first element. An empty
					// list returns that value, and so does a list whose elements are all larger. A
					// null list returns a second EW value.
					int min = EW.A(45389);
					
					foreach(int value in values) {
						if(value < min) {
							min = value;
						}
					}
					
					return min;
				} else {
					return EW.A(45393);
				}
			}
			
			public static int B(List<int> values)
			{
				if(values != null) {
					// Mirrors the minimum search: an empty list, or one with nothing above the
					// starting value, returns the EW start.
					int max = EW.A(45397);
					
					foreach(int value in values) {
						if(value > max) {
							max = value;
						}
					}
					
					return max;
				} else {
					return EW.A(45401);
				}
			}
			
			public static double A()
			{
				// The reference DateTime has Kind Unspecified, which ToLocalTime treats as UTC, so
				// the result is the seconds from that instant to the local clock now. A(double)
				// below builds the same way in reverse.
				DateTime t = new DateTime(EW.A(45405), EW.A(45409), EW.A(45413), EW.A(45417), EW.A(45421), EW.A(45425), EW.A(45429));
				DateTime localTime = t.ToLocalTime();
				TimeSpan ts = DateTime.Now.Subtract(localTime);
				return ts.TotalSeconds;
			}
			
			public static DateTime A(double seconds)
			{
				DateTime t = new DateTime(EW.A(45433), EW.A(45437), EW.A(45441), EW.A(45445), EW.A(45449), EW.A(45453), EW.A(45457));
				DateTime localTime = t.ToLocalTime();
				TimeSpan ts = TimeSpan.FromSeconds(seconds);
				DateTime result = localTime.Add(ts);
				return result;
			}
			
		} //classWJ
		
		public static class XJ
		{
			public static string A(string text)
			{
				// Each selected byte of the UTF-16 encoding is written as "0x" plus two upper-case
				// hex digits, so byte 0x41 adds "0x41"; the loop's start and step come from EW.
				byte[] bytes = Encoding.Unicode.GetBytes(text);
				string result = string.Empty;
				
				for(int i = EW.A(45461); i < bytes.Length; i += EW.A(45465)) {
					byte value = bytes[i];
					result += string.Format("{0}{1}", "0x", value.ToString("X2"));
				}
				
				return result;
			}
			
			public static TextAsset cmu(string path)
			{
				// The cast passes null through when Resources.Load finds nothing at path.
				return (TextAsset)Resources.Load(path, typeof(TextAsset));
			}
			
			/// <summary>
			/// Decodes the asset as UTF-16 little-endian; B below reads UTF-8 and is otherwise the
			/// same. With RegexOptions.Multiline, ^ and $ anchor to each line, not the whole
			/// text. Carriage returns are stripped from each match. A null asset throws.
			/// </summary>
			public static List<string> A(TextAsset asset)
			{
			  	string text = Encoding.Unicode.GetString(asset.bytes);
				// Only lines that end in a carriage return match, so a final line without a line
				// break, or a file with bare line feeds, adds no entry.
				Regex regex = new Regex("^.*\r$", RegexOptions.Multiline);
				Match match = regex.Match(text);
				List<string> list = new List<string>();
				
				while(match.Success) {
					list.Add(match.Value.Replace("\r", string.Empty));
					match = match.NextMatch();
				}
				
				return list;
			}
			
			public static List<string> B(TextAsset asset)
			{
			  	// Encoding.UTF8.GetString keeps a leading byte-order mark, which then appears at
			  	// the start of the first line.
			  	string text = Encoding.UTF8.GetString(asset.bytes);
				Regex regex = new Regex("^.*\r$", RegexOptions.Multiline);
				Match match = regex.Match(text);
				List<string> list = new List<string>();
				
				while(match.Success) {
					list.Add(match.Value.Replace("\r", string.Empty));
					match = match.NextMatch();
				}
				
				return list;
			}
			
			public static void A(int value)
			{
			}
			
			/// <summary>
			/// The language XS reads its primary texts for, compared with A() below. Nothing in the
			/// code gives its value, so it starts at ZS's default.
			/// </summary>
			public static class SJ
			{
				public static ZS A;
			}
			
			public static ZS A()
			{
				SystemLanguage language = Application.systemLanguage;
				
				// The system language is compared as an int with three EW values; any match
				// selects one ZS value, and every other language selects the other.
				if((int)language == EW.A(45469) || (int)language == EW.A(45473) || (int)language == EW.A(45477)) {
					return (ZS)EW.A(45481);
				}
				
				return (ZS)EW.A(45485);
			}
			
			public static bool A(Color first, Color second)
			{
				// Each colour is reduced to one weighted sum of its channels, and the sums are
				// compared with exact float equality, so two different colours whose sums coincide
				// count as equal.
				return (first.r * EW.cgr(45489) + first.g * EW.cgr(45493) + first.b * EW.cgr(45497) + first.a == second.r * EW.cgr(45501) + second.g * EW.cgr(45505) + second.b * EW.cgr(45509) + second.a ? 1 : 0) == EW.A(45513);
			}
			
			public static Texture2D cmx()
			{
				
				Texture2D texture = new Texture2D(EW.A(45517), EW.A(45521), (TextureFormat)EW.A(45525), EW.A(45529) != 0);
				Color32[] pixels = texture.GetPixels32();
				
				for(int i = EW.A(45533); i < EW.A(45593); i += EW.A(45589)) {
					// Two index tests combined by XOR alternate between two colours in a checker
					// pattern along the pixel array; if the loop's EW end exceeds the array
					// length, the write throws.
					bool alternate = i % EW.A(45537) == EW.A(45541) ^ i / EW.A(45545) % EW.A(45549) == EW.A(45553);
				  	pixels[i] = alternate ? new Color32((byte)EW.A(45557), (byte)EW.A(45561), (byte)EW.A(45565), (byte)EW.A(45569)) : new Color32((byte)EW.A(45573), (byte)EW.A(45577), (byte)EW.A(45581), (byte)EW.A(45585));
				}
				
				texture.SetPixels32(pixels);
				texture.Apply();
				return texture;
			}
			
			public static Texture2D cmv(string path)
			{
				
				Texture2D texture = null;
				TextAsset asset = (TextAsset)Resources.Load(path, typeof(TextAsset));
				
				// A failed LoadImage does not make texture null, so the cmx fallback below covers
				// only a missing asset.
				if(asset != null) {
					texture = new Texture2D(EW.A(45597), EW.A(45601), (TextureFormat)EW.A(45605), EW.A(45609) != 0, EW.A(45613) != 0);
					texture.LoadImage(asset.bytes);
				}
				
				if(texture == null) {
					texture = TS.XJ.cmx();
				}
				
				texture.name = path;
				return texture;
			}
			
			public static Texture2D B(string path)
			{
				
				// B(colorPath, alphaPath) takes the colour path first, so the arguments are passed
				// in reverse of the order built here.
				string alphaPath = path + "_alpha";
				string colorPath = path + "_color";
				return TS.XJ.B(colorPath, alphaPath);
			}
			
			public static Texture2D A(string path, Texture2D source)
			{
				
				TextAsset asset = (TextAsset)Resources.Load(path, typeof(TextAsset));
				Texture2D colorTexture = new Texture2D(EW.A(45617), EW.A(45621), (TextureFormat)EW.A(45625), EW.A(45629) != 0, EW.A(45633) != 0);
				
				if(asset != null) {
					colorTexture.LoadImage(asset.bytes);
				}
				
				// The loop runs over the colour image's pixels but writes into the source array,
				// so the colour image must not have more pixels than source. Source keeps its
				// alpha, and its red, green and blue are replaced. The result is a new texture the
				// size of source.
				Color32[] sourcePixels = source.GetPixels32(EW.A(45637));
				Color32[] colorPixels = colorTexture.GetPixels32(EW.A(45641));
				
				int i;
				for(i = EW.A(45645); i < colorPixels.Length; i += EW.A(45649)) {
					sourcePixels[i].r = colorPixels[i].r;
					sourcePixels[i].g = colorPixels[i].g;
					sourcePixels[i].b = colorPixels[i].b;
				}
				
				Texture2D result = new Texture2D(source.width, source.height, (TextureFormat)EW.A(45653), EW.A(45657) != 0, EW.A(45661) != 0);
				result.name = path;
				result.SetPixels32(sourcePixels);
				result.Apply();
				return result;
			}
			
			public static Texture2D C(string path)
			{
				
				TextAsset asset = (TextAsset)Resources.Load(path, typeof(TextAsset));
				Texture2D texture = new Texture2D(EW.A(45665), EW.A(45669), (TextureFormat)EW.A(45673), EW.A(45677) != 0, EW.A(45681) != 0);
				
				if(asset != null) {
					// When no asset exists, the texture is returned at its initial size without
					// image data.
					texture.LoadImage(asset.bytes);
				}
				
				return texture;
			}
			
			public static Texture2D B(string colorPath, string alphaPath)
			{
				
				TextAsset alphaAsset = (TextAsset)Resources.Load(alphaPath, typeof(TextAsset));
				Texture2D alphaTexture = new Texture2D(EW.A(45685), EW.A(45689), (TextureFormat)EW.A(45693), EW.A(45697) != 0, EW.A(45701) != 0);
				
				if(alphaAsset != null) {
					alphaTexture.LoadImage(alphaAsset.bytes);
				}
				
				TextAsset colorAsset = (TextAsset)Resources.Load(colorPath, typeof(TextAsset));
				Texture2D colorTexture = new Texture2D(EW.A(45705), EW.A(45709), (TextureFormat)EW.A(45713), EW.A(45717) != 0, EW.A(45721) != 0);
				
				if(colorAsset != null) {
					colorTexture.LoadImage(colorAsset.bytes);
				}
				
				Color32[] alphaPixels = alphaTexture.GetPixels32(EW.A(45725));
				Color32[] colorPixels = colorTexture.GetPixels32(EW.A(45729));
				
				// Red, green and blue come from the colour image, alpha stays from the alpha
				// image, and the alpha texture object is returned as the merged result.
				for(int i = EW.A(45733); i < colorPixels.Length; i += EW.A(45737)) {
					alphaPixels[i].r = colorPixels[i].r;
					alphaPixels[i].g = colorPixels[i].g;
					alphaPixels[i].b = colorPixels[i].b;
				}
				
				alphaTexture.SetPixels32(alphaPixels);
				alphaTexture.Apply();
				return alphaTexture;
			}
			
			public static void A(ref Vector3 vector)
			{
				float z = vector.z;
				// Swaps y and z in place through the ref parameter.
				vector.z = vector.y;
				vector.y = z;
			}
			
			public static string cmy(string text)
			{
				UTF8Encoding encoding = new UTF8Encoding();
				byte[] bytes = encoding.GetBytes(text);
				MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
				byte[] hash = md5.ComputeHash(bytes);
				string result = string.Empty;
				
				for(int i = EW.A(45741); i < hash.Length; i += EW.A(45757)) {
					// Each hash byte is converted in the EW base and left-padded to a fixed width,
					// and the whole string is padded once more at the end.
					result += Convert.ToString(hash[i], EW.A(45745)).PadLeft(EW.A(45749), (char)EW.A(45753));
				}
				
				return result.PadLeft(EW.A(45761), (char)EW.A(45765));
			}
			
			public static string cmz(string text)
			{
			  	StringBuilder stringBuilder = new StringBuilder();
			  	stringBuilder.Append("0x");
			  	for(int i = EW.A(45769); i < text.Length; i += EW.A(45773))
			  	{
			  		char val = text[i];
			    	// ToString("X") adds no padding, so U+0005 adds "5" while U+1234 adds "1234".
			    	stringBuilder.Append(Convert.ToUInt16(val).ToString("X"));
			  	}
			  	
			  	return stringBuilder.ToString();
			}
			
			public static string D(string text)
			{
				if(text.StartsWith("0x")) {
					StringBuilder stringBuilder = new StringBuilder();
					// Convert.ToUInt16(string, base) accepts only bases 2, 8, 10 and 16 and throws
					// FormatException on an invalid digit; each fixed-width chunk becomes one
					// char.
					for(int i = EW.A(45777); i < text.Length - EW.A(45793); i += EW.A(45789)) {
						stringBuilder.Append(Convert.ToChar(Convert.ToUInt16(text.Substring(i, EW.A(45781)), EW.A(45785))));
					}
					return stringBuilder.ToString();
				} else {
					StringBuilder stringBuilder = new StringBuilder();
					for(int i = EW.A(45797); i < text.Length - EW.A(45813); i += EW.A(45809)) {
						stringBuilder.Append(Convert.ToChar(Convert.ToUInt16(text.Substring(i, EW.A(45801)), EW.A(45805))));
					}
					return stringBuilder.ToString();
				}
			}
			
			public static bool A(string text, out string data)
			{
				data = string.Empty;
				// LastIndexOf finds the final underscore, so data that contains underscores still
				// round-trips with E below.
				int separator = text.LastIndexOf("_");
				
				if(separator < EW.A(45817) || text.Length < separator + EW.A(45821)) {
					return EW.A(45825) != 0;
				}
				
				string hash = text.Substring(separator + EW.A(45829));
				// Substring(start, separator) takes separator as a length, which equals the end
				// index only when start is 0.
				data = text.Substring(EW.A(45833), separator);
				string expected = TS.XJ.cmy(data);
				
				// data is already set when the hash check fails, so a false result still leaves
				// the text before the underscore in data.
				if(hash != expected) {
					return EW.A(45837) != 0;
				}
				
				return EW.A(45841) != 0;
			}
			
			public static string E(string text)
			{
				return text + "_" + TS.XJ.cmy(text);
			}

			public static string cmw(int seconds)
			{
				// The quotient is followed by the remainder with at least two digits; a negative
				// input gives a negative remainder such as "-05".
				return (seconds / EW.A(45845)) + ":" + ((seconds % EW.A(45849)).ToString("00"));
			}
			
			public static TextLabel A(AC context, XS strings, FastFont font, FastTexture texture, ESide side, float value, int order)
			{
				TextLabel node = context.A.A();
				node.set_B(font);
				node.set_B(texture);
				node.set_B(strings.A("less"));
				// Width and Height are read only after node.G(), so the placement uses the size in
				// effect after that call.
				node.G();

				((L)node).set_B(new Vector2(Stage.ScreenWidth - ((L)node).Width * EW.cgr(45853), Stage.ScreenHeight - ((L)node).Height * EW.cgr(45857)));
				((L)node).set_B((int)side != EW.A(45861) ? TS.SS.QS.ER.J : TS.SS.QS.ER.H);
				node.set_C(order);
				node.set_D(EW.cgr(45865));
				node.set_F(value);
				node.Rotation = EW.cgr(45869);
				return node;
			}
			
			public static TB A(AC context, FastTexture texture, ESide side, float value, int order)
			{
				TB node = context.A.A();
				node.set_B(texture);

				// The position depends only on side and is scaled by Stage.FixX and Stage.FixY.
				node.C();

				((L)node).set_B((int)side != EW.A(45873) ? new Vector2(EW.cgr(45885) * Stage.FixX, EW.cgr(45889) * Stage.FixY) : new Vector2(EW.cgr(45877) * Stage.FixX, EW.cgr(45881) * Stage.FixY));
				
				node.set_C(order);
				node.set_F(value);
				return node;
			}
			
			public static TB A(AC context, FastTexture texture, float value, int order)
			{
				TB node = context.A.A();
				node.set_B(texture);

				// Screen.width / EW.A(key) is int division done before the cast to float, so any
				// remainder is dropped.
				node.C();
				
				((L)node).set_B(new Vector2((float)(Screen.width / EW.A(45893)), EW.cgr(45897) * Stage.FixY));
				node.set_C(order);
				node.set_F(value);
				return node;
			}

		} //classXJ
		
	} //classTS
} //namespaceA
