/*
 * Holds per-player achievement progress, which AchievementLoader saves and loads as JSON.
 * AchievementLoader looks fields up by name, so each field name must equal a row's counter text.
 */
using System.Collections.Generic;

public class AchievementRealtimeData
{
    public bool finish_guide;
    public int earn_gold;
    public int earn_gem;
    public int spend_gold;
    public int spend_gem;
    public int open_chest_num;
    public int collect_whisky_num;
    public int play_shoot_num;
    public int play_draw_num;
    public int play_ride_num;
    public int play_dart_num;
    public int play_blackjack_num;
    public int get_blackjack_num;
    public int finish_shoot_in_10_round;
    public int finish_draw_than_5_round;
    public int finish_dart_in_2_round;
    public int get_nv_ride_gold;
    public int get_canyon_ride_gold;
    public int get_mine_ride_gold;
    /// <summary>
    /// IDs already rewarded. GetCanReward skips them.
    /// </summary>
    public List<int> hasReward = new List<int>();
}
