/*
 * Hands out textures at random without repeats. Take draws one of the remaining slots, and Release
 * puts a taken texture's slot back through the lookup.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace A
{
	public sealed class TextureBag
	{
		protected int m_count = 0;
		protected List<int> m_indices = null;
		protected FastTexture[] m_textures = null;
		protected Dictionary<FastTexture, int> m_lookup = null;

		//=====================================
		public TextureBag(FastTexture[] textures)
		{
			m_indices = new List<int>(textures.Length);
			m_lookup = new Dictionary<FastTexture, int>(textures.Length);
			for (int i = EW.A(6629); i < textures.Length; i += EW.A(6637))
			{
				var texture = textures[i];
				int num;
				num = m_count;
				m_count = num + EW.A(6633);
				int item = num;
				m_indices.Add(item);
				// Dictionary.Add throws ArgumentException on a repeated texture, so the entries of
				// the array must be distinct.
				m_lookup.Add(texture, item);
				m_textures = textures;
			}
		}

		public FastTexture Take()
		{
			if (m_count == 0)
			{
				return null;
			}
			int index = UnityEngine.Random.Range(EW.A(6617), m_count);
			FastTexture result = m_textures[m_indices[index]];
			m_count -= EW.A(6621);
			// Moving the last live slot into the drawn one keeps the remaining slots packed at the
			// front of the list.
			if (index < m_count)
			{
				m_indices[index] = m_indices[m_count];
			}
			return result;
		}

		public void Release(FastTexture texture)
		{
			int num = m_lookup[texture];
			m_indices[m_count] = num;
			m_count += EW.A(6625);
		}
	}
}
