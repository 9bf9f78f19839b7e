/*
 * Plays one alarm sound file in a loop through a single shared instance. SetAlarm always stops the
 * current sound first, so switching on again with another file replaces the sound, and switching
 * off just stops it.
 */
using System;
using System.Media;

namespace common
{
    /// <summary>
    /// 报警声音: 循环播放一个声音文件, 直到关闭
    /// </summary>
    public class CommonAlarmVoice
    {
        public static CommonAlarmVoice Instance { get; } = new CommonAlarmVoice();

        private SoundPlayer _player;

        public void SetAlarm(bool on, string file)
        {
            lock (this)
            {
                _player?.Stop();
                _player = null;
                if (!on)
                    return;
                // A file that cannot be opened or played is logged instead of being thrown to the
                // caller.
                try
                {
                    _player = new SoundPlayer(file);
                    _player.PlayLooping();
                }
                catch (Exception ex)
                {
                    Common.LogFile.LogErr(ex.ToString());
                }
            }
        }
    }
}
