/*
 * Contract for starting the add-in's services and asking whether start-up has completed.
 */
namespace WKBureauOutlookAddIn.Service
{
    public interface IOutlookAppService
    {
        void StartUp();
        bool GetStarted();
    }
}
