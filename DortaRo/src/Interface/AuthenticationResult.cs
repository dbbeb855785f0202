/*
 * Holds the outcome of an authentication step; setting IsSuccess to true also clears ErrorMessage,
 * so a success never carries an earlier error text.
 */
namespace DortaRo.Interface
{
    public class AuthenticationResult
    {
        bool isSuccess;
        public bool IsSuccess {
            get
            {
                return isSuccess;
            }
            set
            {
                if(value == true)
                {
                    ErrorMessage = null;
                }
                this.isSuccess = value;
            }
                }
        public string ErrorMessage { get; set; }
    }
}
