/// <summary>
/// Volume reads and writes the wrapped AudioSource's volume, and set_A writes it too; both need
/// Source assigned first.
/// </summary>
public class MusicSource {
    private UnityEngine.AudioSource source;
    public MusicSource() {
    }
    public UnityEngine.AudioSource Source {
        get { return source; }
        set { source = value; }
    }
    public float Volume {
        get { return source.volume; }
        set { source.volume = value; }
    }
    /// <summary>
    /// Volume under the name OG uses.
    /// </summary>
    public void set_A(float value) {
        this.Volume = value;
    }
}
