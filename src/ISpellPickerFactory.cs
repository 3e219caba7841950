/// <summary>
/// Creates an AbstractSpellPicker bound to a given GameModel.
/// </summary>
public interface ISpellPickerFactory
{
    AbstractSpellPicker CreateSpellPicker(GameModel gameModel);
}
