/*
 * Defines six values, one for each possible ordering of the three elements checkbox, digit and
 * text.
 */
namespace DaldeRix.Skins.Menu
{
	public enum MenuElementsOrder
	{
		CheckboxDigitText,
		CheckboxTextDigit,
		DigitCheckboxText,
		DigitTextCheckbox,
		TextCheckboxDigit,
		TextDigitCheckbox
	}
}
