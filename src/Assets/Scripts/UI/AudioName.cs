// 音乐与音效
public enum AudioName
{
	/// <summary>
	/// These first three members are the ones AudioController treats as music.
	/// </summary>
	music_main,
	env,
	game_draw_bgm,
	game_jack_bet,
	get_diamonds,
	get_golds,
	horse_pat,
	lose,
	win,
	ui_button_close,
	ui_button_normal,
	ui_button_paper,
	ui_chestopen,
	ui_upgrade,
	ui_use_blood1,
	ui_use_blood2
}
