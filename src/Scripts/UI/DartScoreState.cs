// 当前一镖后的状态: 继续投, 本轮三镖投完, 爆镖, 打完(剩余0分)
public enum DartScoreState
{
    Shooting,
    red_Round_Finish,
    blue_Round_Finish,
    red_Bust_Finish,
    blue_Bust_Finish,
    red_Game_Finish,
    blue_Game_Finish,
}
