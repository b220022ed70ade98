/*
 * Plays sound effects through a fixed pool of AudioSources added to one GameObject. A(clip,
 * volume) picks the first source that is not playing and plays the clip there, with volume times
 * master times a TS.VJ.B factor, clamped. When every source is busy the sound is dropped.
 */
namespace A
{
    using UnityEngine;

    /// <summary>
    /// 効果音クラス
    /// </summary>
    public sealed class PG
    {
        /// <summary>
        /// 内包する発音装置
        /// </summary>
        protected AudioSource[] sources;

        /// <summary>
        /// ボリューム（マスター）
        /// </summary>
        protected float masterVolume = EW.cgr(20873);

        /// <summary>
        /// サウンドエフェクター管理コンポーネントのコンストラクタ
        /// </summary>
        /// <param name="owner">発音装置のコンポーネントを追加するオブジェクト</param>
        /// <param name="count">発音装置の数</param>
        public PG(GameObject owner, int count)
        {
            // The pool size is fixed at construction; a count of 0 leaves an empty array, and
            // every later play is dropped.
            this.sources = new AudioSource[count];
            for (int i = EW.A(20877); i < count; i += EW.A(20881))
            {
                AudioSource source = owner.AddComponent<AudioSource>();
                this.sources[i] = source;
            }
        }

        /// <summary>
        /// ボリュームを取得する
        /// </summary>
        public float get_A()
        {
            return this.masterVolume;
        }

        /// <summary>
        /// ボリュームを設定する
        /// </summary>
        public void set_A(float volume)
        {
            this.masterVolume = volume;
        }

        /// <summary>
        /// 音を鳴らす
        /// </summary>
        /// <param name="clip">再生させるオーディオ素材</param>
        /// <param name="volume">ボリューム</param>
        public void A(AudioClip clip, float volume)
        {
            AudioSource[] list = this.sources;
            for (int i = EW.A(20849); i < list.Length; i += EW.A(20869))
            {
                AudioSource source = list[i];
                if (!source.isPlaying)
                {
                    // TS.VJ's A value is saved before TS.VJ.B and written back afterwards, so this
                    // call leaves it as it found it.
                    int savedState = TS.VJ.get_A();
                    float finalVolume = Mathf.Clamp(volume * this.masterVolume * TS.VJ.B(EW.cgr(20853), EW.cgr(20857)), EW.cgr(20861), EW.cgr(20865));
                    TS.VJ.set_A(savedState);
                    source.clip = clip;
                    source.volume = finalVolume;
                    source.Play();
                    // Stops at the first idle source, so one call never starts the clip twice.
                    break;
                }
            }
        }
    }
}
