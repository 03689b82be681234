// Stand-in for the video plugin's player (outside code): it draws nothing, but keeps the plugin's
// state, position, duration and volume. The duration comes from the clip's MP4 `mvhd` header; the
// position grows with game time while it plays and stops at the duration.
using System.IO;
using System.Text;
using UnityEngine;

public enum MediaState { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

public class MediaPlayerCtrl : MonoBehaviour
{
    protected float volume = 1;
    string path = "";
    MediaState state;
    int duration;
    float position;
    float since;

    /// <summary>A local file (a `file://` prefix taken off, a relative name in the current folder) must exist; any other URL is taken as it is.</summary>
    public void Load(string path)
    {
        this.path = path;
        string file = path.StartsWith("file://") ? path.Substring(7) : path;
        position = 0;
        duration = 0;
        if (file.Contains("://"))
            state = MediaState.READY;
        else if (!File.Exists(file))
            state = MediaState.ERROR;
        else
        {
            duration = ReadDuration(file);
            state = MediaState.READY;
        }
    }

    public void Play()
    {
        Advance();
        if (state == MediaState.READY || state == MediaState.PAUSED || state == MediaState.STOPPED)
        {
            state = MediaState.PLAYING;
            since = Time.time;
        }
    }

    public void Pause()
    {
        Advance();
        if (state == MediaState.PLAYING) state = MediaState.PAUSED;
    }

    public void Stop()
    {
        if (state == MediaState.NOT_READY || state == MediaState.ERROR) return;
        state = MediaState.STOPPED;
        position = 0;
    }

    public void UnLoad()
    {
        state = MediaState.NOT_READY;
        path = "";
        duration = 0;
        position = 0;
    }

    public void SetVolume(float volume) => this.volume = volume;

    public void SeekTo(int msec)
    {
        Advance();
        position = msec;
    }

    public int GetSeekPosition()
    {
        Advance();
        return (int)position;
    }

    public int GetDuration() => duration;

    public MediaState GetState()
    {
        Advance();
        return state;
    }

    void Advance()
    {
        if (state != MediaState.PLAYING) return;
        position += (Time.time - since) * 1000;
        since = Time.time;
        if (duration > 0 && position >= duration)
        {
            position = duration;
            state = MediaState.END;
        }
    }

    /// <summary>Milliseconds from the `mvhd` box inside `moov`: its duration over its time scale; 0 where there is none.</summary>
    static int ReadDuration(string file)
    {
        using (var reader = new BinaryReader(File.OpenRead(file)))
        {
            var s = reader.BaseStream;
            long end = s.Length;
            while (s.Position + 8 <= end)
            {
                long start = s.Position, size = BigEndian(reader, 4);
                string type = Encoding.ASCII.GetString(reader.ReadBytes(4));
                if (size == 1) size = BigEndian(reader, 8);
                else if (size == 0) size = end - start;
                if (type == "moov")
                {
                    end = start + size;
                    continue;
                }
                if (type == "mvhd")
                {
                    int version = reader.ReadByte();
                    reader.ReadBytes(version == 1 ? 19 : 11);
                    long timescale = BigEndian(reader, 4), length = BigEndian(reader, version == 1 ? 8 : 4);
                    return timescale == 0 ? 0 : (int)(length * 1000 / timescale);
                }
                if (size < 8) break;
                s.Position = start + size;
            }
        }
        return 0;
    }

    static long BigEndian(BinaryReader reader, int bytes)
    {
        long value = 0;
        foreach (byte b in reader.ReadBytes(bytes)) value = value << 8 | b;
        return value;
    }

    public override string ToString() =>
        GetType().Name + " " + GetState() + " " + GetSeekPosition() + "/" + duration + " ms, volume " + Mathf.Text(volume) + ", " + path;
}
