/// <summary>
/// The keys of the word list; each name matches a TextKey name in AxeChampLocalTexts.
/// </summary>
public class TextLocalizatorEnum {

	public enum TextState
	{
		BestScore,
		Amazing,
		WOW,
		Cool,
		Sweet,
		Excellent,
		Great,
		Perfect,
		Champ,
		Hero,
		Ouch,
		Insane,
		Mega,
		Wicked,
		Brilliant,
		Super,
		Nice,
		Awesome,
		Shot,
		Superb,
		Fantastic
	}

}
