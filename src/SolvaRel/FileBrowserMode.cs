/*
 * Chooses between saving and loading in the file browser; Save is zero, so it is the default.
 */
namespace SolvaRel
{
    public enum FileBrowserMode
    {
        Save,
        Load
    }
}
