/*
 * Declares two members whose empty default bodies let implementers skip either.
 */
namespace SYLENIA.Forms
{
    interface BaseUserControlInterface
    {
        void Localize() { }
        void ScaleFonts() { }
    }
}
