/*
 * Picks a display language once and loads translated interface strings into static fields that
 * other code can read without holding a reference. Start first maps the device's system language
 * to one of ten codes, falling back to English. When Testing is set, it then replaces that code
 * with the inspector's TestLanguage. Next it fills every text field from the block matching the
 * code, and a final check restores English if no block matched. Because the fields are static, all
 * Localise components share them, and the most recent Start to run decides the language.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localise : MonoBehaviour {


	//===========================================

	// Select the language the game will be using
	public static string Language;
	/// <summary>
	/// Always assigned the same code as Language. Some later blocks test this field instead of
	/// Language, so the two must stay equal or those languages will not load.
	/// </summary>
	public static string LanguageID;
	public int StringLength;

	// vars
	public string newString = string.Empty;
	public string oldString = string.Empty;

	// Get the text strings printed out
	public static string Amazing = "Amazing!";
	public static string WOW = "WOW!";
	public static string Cool = "Cool";
	public static string Sweet = "Sweet";
	public static string Excellent = "Excellent";
	public static string Great = "Great";
	public static string Perfect = "Perfect";
	public static string Champ = "Champ";
	public static string Hero = "Hero";
	public static string Ouch = "Ouch";
	public static string Insane = "Insane";
	public static string Mega = "Mega";
	public static string Wicked = "Wicked";
	public static string Brilliant = "Brilliant";
	public static string Super = "Super";
	public static string Nice = "Nice";
	public static string Awesome = "Awesome!";
	public static string Shot = "Shot!";
	public static string Superb = "Superb";
	public static string Fantastic = "Fantastic";

	/// <summary>
	/// These fields and the praise words above start in English. Any read before Start runs
	/// therefore yields English text.
	/// </summary>
	public static string BossBattle = "Boss Battle!";
	public static string TryAgain = "Try Again !";
	public static string Play = "Play";
	public static string BestScore = "Best Score";
	public static string FinalScore = "Final Score";
	public static string Combo = "Combo";
	public static string LevelUp = "Level Up!";
	public static string SecondChance = "Second Chance?";
	public static string NoThanks = "no thanks";
	public static string ExitGame = "Exit?";
	/// <summary>
	/// The \n breaks the prompt over two lines in a text component. Several translations below put
	/// the whole question on one line.
	/// </summary>
	public static string ExitMessage = "are you sure you \n want to exit the game?";
	public static string QuitGame = "Quit?";
	public static string QuitMessage = "return to home screen?";
	public static string YesButt = "Yes";
	public static string NoButt = "No";

	/// <summary>
	/// Member names match the code strings set in Start one for one, so TestLanguage can pick any
	/// language the text blocks support. Adding a language means a member here, a branch in both
	/// selection chains and in the fallback list, and a text block.
	/// </summary>
	public enum State
	{
		en,  
		de,
		fr,
		it,
		es,
		pt_PT,
		ru,
		zh_Hans,
		zh_Hant,
		ja
	}
	public bool Testing;              // set to true if you want to print other languages for testing
	/// <summary>
	/// Read only when Testing is true, and then it wins over the system language.
	/// </summary>
	public State TestLanguage;


	/// <summary>
	/// Unity calls this once when the component first becomes active, before its first Update. The
	/// order matters: system detection, then the test override, then the text blocks, then the
	/// English fallback. Text fields keep their English defaults until this has run.
	/// </summary>
	void Start() {

		// These are separate ifs rather than else-if, but systemLanguage holds one value, so at
		// most one of the ten branches matches. For example, SystemLanguage.German sets both
		// fields to de and the other nine are skipped.
		if (Application.systemLanguage == SystemLanguage.English) {
			Language = "en";
			LanguageID = "en";
		}
		if (Application.systemLanguage == SystemLanguage.German) {
			Language = "de";
			LanguageID = "de";
		}

		if (Application.systemLanguage == SystemLanguage.French){
			Language = "fr";
			LanguageID = "fr";
		}

		if (Application.systemLanguage == SystemLanguage.Italian){
			Language = "it";
			LanguageID = "it";
		}
		if (Application.systemLanguage == SystemLanguage.Spanish){
			Language = "es";
			LanguageID = "es";
		}
		// Any Portuguese system language maps to the pt_PT code, since SystemLanguage gives no
		// regional variant here.
		if (Application.systemLanguage == SystemLanguage.Portuguese){
			Language = "pt_PT";
			LanguageID = "pt_PT";
		}
		if (Application.systemLanguage == SystemLanguage.Russian){
			Language = "ru";
			LanguageID = "ru";
		}
		// Simplified and Traditional Chinese are separate SystemLanguage values, so they get
		// separate codes and separate text blocks.
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified){
			Language = "zh_Hans";
			LanguageID = "zh_Hans";
		}
		if (Application.systemLanguage == SystemLanguage.ChineseTraditional){
			Language = "zh_Hant";
			LanguageID = "zh_Hant";
		}
		if (Application.systemLanguage == SystemLanguage.Japanese){
			Language = "ja";
			LanguageID = "ja";
		}

		// if default system country isn't in list then force to English
		if (Application.systemLanguage != SystemLanguage.English 
		    && Application.systemLanguage != SystemLanguage.German 
		    && Application.systemLanguage != SystemLanguage.French
		    && Application.systemLanguage != SystemLanguage.Italian
		    && Application.systemLanguage != SystemLanguage.Spanish 
		    && Application.systemLanguage != SystemLanguage.Portuguese  
		    && Application.systemLanguage != SystemLanguage.Russian 
		    && Application.systemLanguage != SystemLanguage.ChineseSimplified 
		    && Application.systemLanguage != SystemLanguage.ChineseTraditional 
		    && Application.systemLanguage != SystemLanguage.Japanese) {
			// This list must name the same ten languages as the checks above; a language added
			// above but not here would be overwritten with en. For example, SystemLanguage.Korean
			// matches none of the ten, so the code becomes en.
			Language = "en";
			LanguageID = "en";
		}



		// testing
		if(Testing == true) {

			// State has ten members and each has a branch here. With Testing on, the chosen test
			// code therefore always replaces whatever the system check set.
			if (TestLanguage == State.en) {
				Language = "en";
				LanguageID = "en";
			}
			if (TestLanguage == State.de) {
				Language = "de";
				LanguageID = "de";
			}

			if (TestLanguage == State.fr){
				Language = "fr";
				LanguageID = "fr";
			}

			if (TestLanguage == State.it){
				Language = "it";
				LanguageID = "it";
			}
			if (TestLanguage == State.es){
				Language = "es";
				LanguageID = "es";
			}
			if (TestLanguage == State.pt_PT){
				Language = "pt_PT";
				LanguageID = "pt_PT";
			}
			if (TestLanguage == State.ru){
				Language = "ru";
				LanguageID = "ru";
			}
			if (TestLanguage == State.zh_Hans){
				Language = "zh_Hans";
				LanguageID = "zh_Hans";
			}
			if (TestLanguage == State.zh_Hant){
				Language = "zh_Hant";
				LanguageID = "zh_Hant";
			}
			if (TestLanguage == State.ja){
				Language = "ja";
				LanguageID = "ja";
			}
		}



		// Each block below assigns all 35 text fields, so a later Start in another language leaves
		// no strings from the earlier one. C# string == compares contents, so the codes need not
		// be the same string instances.
		if(Language == "en") {
			Amazing="Amazing!";
			WOW="WOW!";
			Cool="Cool";
			Sweet="Sweet";
			Excellent="Excellent";
			Great="Great";
			Perfect="Perfect";
			Champ="Champ";
			Hero="Hero";
			Ouch="Ouch";
			Insane="Insane";
			Mega="Mega";
			Wicked="Wicked";
			Brilliant="Brilliant";
			Super="Super";
			Nice="Nice";
			Awesome="Awesome!";
			Shot="Shot!";
			Superb="Superb";
			Fantastic="Fantastic";
			BossBattle="Boss Battle!";
			TryAgain="Try Again !";
			Play ="Play";
			BestScore="Best Score";
			FinalScore="Final Score";
			Combo="Combo";
			LevelUp="Level Up!";
			SecondChance="Second Chance?";
			NoThanks="no thanks";
			ExitGame = "Exit?";
			ExitMessage = "are you sure you \n want to exit the game?";
			QuitGame = "Quit?";
			QuitMessage = "return to home screen?";
			YesButt = "Yes";
			NoButt = "No";
		}

		if(Language == "de") {
			Amazing="Unglaublich!";
			WOW="WOW!";
			Cool="Cool";
			Sweet="Klasse";
			Excellent="Ausgezeichnet";
			Great="Großartig";
			Perfect="Perfekt";
			Champ="Champion";
			Hero="Held";
			Ouch="Autsch";
			Insane="Wahnsinnig";
			Mega="Mega";
			Wicked="Abgefahren";
			Brilliant="Brillant";
			Super="Super";
			Nice="Nett";
			Awesome="Toll!";
			Shot="Getroffen!";
			Superb="Erstklassig";
			Fantastic="Fantastisch";
			BossBattle="Boss-Kampf!";
			TryAgain="Versuche es noch einmal!";
			Play ="Spielen";
			BestScore="Beste Punktzahl";
			FinalScore="Endpunktzahl";
			Combo="Combo";
			LevelUp="Neuer Level erreicht!";
			SecondChance="ZWEITE CHANCE?";
			NoThanks="Nein Danke";
			ExitGame = "Ausgang?";
			ExitMessage = "Bist du sicher, \n dass du das Spiel verlassen willst?";
			QuitGame = "Verlassen?";
			QuitMessage = "Zurück zum Startbildschirm?";
			YesButt = "Ja";
			NoButt = "Nein";
		}

		if(Language == "fr") {
			Amazing="Incroyable !";
			WOW="WOW !";
			Cool="Cool";
			Sweet="Mignon";
			Excellent="Excellent";
			Great="Génial";
			Perfect="Parfait";
			Champ="Champion";
			Hero="Héro";
			Ouch="Aïe";
			Insane="Fou";
			Mega="Méga";
			Wicked="De folie";
			Brilliant="Futé";
			Super="Super";
			Nice="Joli";
			Awesome="Incroyable !";
			Shot="Coup !";
			Superb="Superbe";
			Fantastic="Fantastique";
			BossBattle="combat de boss!";
			TryAgain="Réessayez !";
			Play ="Jouer";
			BestScore="Meilleur score";
			FinalScore="Score final";
			Combo="Combo";
			LevelUp="Vers le niveau supérieur !";
			SecondChance="DEUXIÈME CHANCE";
			NoThanks="Non merci";
			ExitGame = "Sortie?";
			ExitMessage ="êtes-vous sûr de \n vouloir quitter le jeu?";
			QuitGame = "Quitter?";
			QuitMessage = "retourner à l'écran d'accueil?";
			YesButt = "Oui";
			NoButt = "Non";
		}

		if(Language == "it") {
			Amazing="Stupendo";
			WOW="WOW!";
			Cool="Fantastico";
			Sweet="Ottimo";
			Excellent="Eccellente";
			Great="Grande";
			Perfect="Perfetto";
			Champ="Campione";
			Hero="Eroe";
			Ouch="Ahi";
			Insane="Folle";
			Mega="Mega";
			Wicked="Fuori di testa";
			Brilliant="Stupefacente";
			Super="Super";
			Nice="Bello";
			Awesome="Fantastico!";
			Shot="Tira!";
			Superb="Superbo";
			Fantastic="Sensazionale";
			BossBattle="Battaglia tra boss!";
			TryAgain="Riprova!";
			Play ="Gioca";
			BestScore="Record";
			FinalScore="Punteggio finale";
			Combo="Combo";
			LevelUp="Nuovo livello!";
			SecondChance="SECONDA POSSIBILITÀ?";
			NoThanks="No grazie";
			ExitGame = "Uscita?";
			ExitMessage = "sei sicuro di voler uscire dal gioco?";
			QuitGame = "Smettere?";
			QuitMessage = "tornare alla schermata principale?";
			YesButt = "sì";
			NoButt = "No";
		}

		if(Language == "es") {
			Amazing="¡Increíble!";
			WOW="¡GUAU!";
			Cool="Genial";
			Sweet="Bonito";
			Excellent="Excelente";
			Great="Muy bien";
			Perfect="Perfecto";
			Champ="Champ";
			Hero="Héroe";
			Ouch="Ouch";
			Insane="Insano";
			Mega="Mega";
			Wicked="Cruel";
			Brilliant="Brillante";
			Super="Súper";
			Nice="Bonito";
			Awesome="¡Fabuloso!";
			Shot="¡Buen tiro!";
			Superb="Soberbio";
			Fantastic="Fantástico";
			BossBattle="¡Batalla del jefe!";
			TryAgain="¡Intenta de nuevo!";
			Play ="Jugar";
			BestScore="Mejor puntuación";
			FinalScore="Puntuación final";
			Combo="Combo";
			LevelUp="¡Nuevo nivel!";
			SecondChance="¿SEGUNDA OPORTUNIDAD?";
			NoThanks="no, gracias";
			ExitGame = "¿Salida?";
			ExitMessage = "¿Estás seguro de \n que quieres salir del juego?";
			QuitGame = "¿Dejar?";
			QuitMessage = "volver a la pantalla de inicio?";
			YesButt = "Sí";
			NoButt = "No";
		}

		// This tests LanguageID where most blocks test Language. Both hold pt_PT together after
		// the selection steps, so either check picks the same block.
		if(LanguageID == "pt_PT") {
			Amazing="Espantoso!";
			WOW="UAU";
			Cool="Fixe";
			Sweet="Bom";
			Excellent="Excelente";
			Great="Ótimo";
			Perfect="Perfeito";
			Champ="Campeão";
			Hero="Herói";
			Ouch="Ai";
			Insane="Louco";
			Mega="Mega";
			Wicked="Terrível";
			Brilliant="Brilhante";
			Super="Super";
			Nice="Bom";
			Awesome="Fantástico!";
			Shot="Pontaria!";
			Superb="Soberbo";
			Fantastic="Fantástico";
			BossBattle="Batalha de Chefes!";
			TryAgain="Tenta novamente!";
			Play ="Jogar";
			BestScore="Melhor resultado";
			FinalScore="Resultado final";
			Combo="Combinação";
			LevelUp="Próximo Nível!";
			SecondChance="SEGUNDA OPORTUNIDADE?";
			NoThanks="não, obrigado";
			ExitGame = "Saída?";
			ExitMessage = "Tem certeza que quer sair do jogo?";
			QuitGame = "Sair?";
			QuitMessage = "voltar para a tela inicial?";
			YesButt = "sim";
			NoButt = "Não";
		}

		if(Language == "ru") {
			Amazing="Потрясающе!";
			WOW="ОГО!";
			Cool="Круто";
			Sweet="Классно";
			Excellent="Отлично";
			Great="Великолепно";
			Perfect="Идеально";
			Champ="Воин";
			Hero="Герой";
			Ouch="Ой";
			Insane="Безумно";
			Mega="Впечатляюще";
			Wicked="Ужас";
			Brilliant="Блестяще";
			Super="Первый класс";
			Nice="Неплохо";
			Awesome="Невероятно!";
			Shot="В точку!";
			Superb="Роскошно";
			Fantastic="Фантастика";
			BossBattle="Бой с боссом!";
			TryAgain="Еще раз!";
			Play ="Играть";
			BestScore="Рекорд";
			FinalScore="Итоговый счет";
			Combo="Комбо";
			LevelUp="Новый уровень!";
			SecondChance="ВТОРОЙ ШАНС?";
			NoThanks="Нет, спасибо";
			ExitGame = "Выход?";
			ExitMessage = "вы уверены, \n что хотите выйти из игры?";
			QuitGame = "Уволиться?";
			QuitMessage = "вернуться на главный экран?";
			YesButt = "да";
			NoButt = "нет";
		}

		// Keyed on LanguageID, like the pt_PT and zh_Hant blocks.
		if(LanguageID == "zh_Hans") {
			Amazing="妙不可言！";
			WOW="哇！";
			Cool="酷炫";
			Sweet="美滋滋";
			Excellent="太好了";
			Great="很好";
			Perfect="完美";
			Champ="冠军";
			Hero="英雄";
			Ouch="哎哟";
			Insane="疯狂";
			Mega="厉害";
			Wicked="神了";
			Brilliant="聪明";
			Super="太好了";
			Nice="漂亮";
			Awesome="了不起！";
			Shot="入袋！";
			Superb="好极了";
			Fantastic="给力";
			BossBattle="Boss之战！";
			TryAgain="再试一次！";
			Play ="开始游戏";
			BestScore="最高分";
			FinalScore="最终得分";
			Combo="连击";
			LevelUp="升级！";
			SecondChance="重来一次？";
			NoThanks="不用了，谢谢";
			ExitGame = "退出？";
			ExitMessage = "你确定要退出游戏吗？";
			QuitGame = "放弃？";
			QuitMessage = "回到主屏幕？";
			YesButt = "是";
			NoButt = "否";
		}

		// The Traditional Chinese block also uses LanguageID, so it depends on that field having
		// been set alongside Language.
		if(LanguageID == "zh_Hant") {
			Amazing="精彩！";
			WOW="嗚啊！";
			Cool="妙";
			Sweet="順利";
			Excellent="非常好";
			Great="很好";
			Perfect="完美";
			Champ="冠軍";
			Hero="英雄";
			Ouch="哎喲";
			Insane="瘋狂";
			Mega="厲害";
			Wicked="神了";
			Brilliant="聰明";
			Super="太好了";
			Nice="漂亮";
			Awesome="了不起！";
			Shot="入袋！";
			Superb="卓越";
			Fantastic="犀利";
			BossBattle="BOSS 戰！";
			TryAgain="再試一次！";
			Play ="開始";
			BestScore="最高分數";
			FinalScore="最後分數";
			Combo="連擊";
			LevelUp="升級！";
			SecondChance="第二次機會？";
			NoThanks="不用了，謝謝";
			ExitGame = "出口？";
			ExitMessage = "你確定要退出遊戲嗎？";
			QuitGame = "放棄？";
			QuitMessage = "回到主屏幕？";
			YesButt = "是";
			NoButt = "沒有";
		}

		// This is the last text block. The fallback after it tests the same ten codes, mixing
		// Language and LanguageID in the same way as these blocks.
		if(Language == "ja") {
			Amazing="驚異的";
			WOW="ワオ！";
			Cool="クール";
			Sweet="素敵";
			Excellent="エクセレント";
			Great="グレート";
			Perfect="パーフェクト";
			Champ="チャンピョン";
			Hero="ヒーロー";
			Ouch="痛いっ";
			Insane="常識外れ";
			Mega="メガ";
			Wicked="超すごい";
			Brilliant="うっとり";
			Super="素晴らしい";
			Nice="ナイス";
			Awesome="やった！";
			Shot="ショット！";
			Superb="最高";
			Fantastic="ファンタスティック";
			BossBattle="ボスバトル！";
			TryAgain="もう一度試そう！";
			Play ="プレイ";
			BestScore="ベストスコア";
			FinalScore="最終スコア";
			Combo="コンボ";
			LevelUp="レベルアップ！";
			SecondChance="セカンドチャンス？";
			NoThanks="結構です";
			ExitGame = "出口？";
			ExitMessage = "ゲームを終了してもよろしいですか？";
			QuitGame = "終了する？";
			QuitMessage = "ホーム画面に戻る？";
			YesButt = "はい";
			NoButt = "いいえ";

		}


		// failsafe just in case
		if(Language != "en"
		   && Language != "de" 
		   && Language != "fr"
		   && Language != "it"
		   && Language != "es"
		   && LanguageID != "pt_PT" 
		   && Language != "ru" 
		   && LanguageID != "zh_Hans" 
		   && LanguageID != "zh_Hant" 
		   && Language != "ja") {
			// Only Language is reset to en here; LanguageID keeps whatever value it had, so code
			// that reads LanguageID may see a different code.
			Language = "en";

			// These match the field initializers and the en block, so the fallback shows exactly
			// the English defaults.
			Amazing="Amazing!";
			WOW="WOW!";
			Cool="Cool";
			Sweet="Sweet";
			Excellent="Excellent";
			Great="Great";
			Perfect="Perfect";
			Champ="Champ";
			Hero="Hero";
			Ouch="Ouch";
			Insane="Insane";
			Mega="Mega";
			Wicked="Wicked";
			Brilliant="Brilliant";
			Super="Super";
			Nice="Nice";
			Awesome="Awesome!";
			Shot="Shot!";
			Superb="Superb";
			Fantastic="Fantastic";
			BossBattle="Boss Battle!";
			TryAgain="Try Again !";
			Play ="Play";
			BestScore="Best Score";
			FinalScore="Final Score";
			Combo="Combo";
			LevelUp="Level Up!";
			SecondChance="Second Chance?";
			NoThanks="no thanks";
			ExitGame = "Exit?";
			ExitMessage = "are you sure you \n want to exit the game?";
			QuitGame = "Quit?";
			QuitMessage = "return to home screen?";
			YesButt = "Yes";
			NoButt = "No";
		}
	}

}
