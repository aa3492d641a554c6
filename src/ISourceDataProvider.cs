/*
 * Declares a single parameterless Fill method with no result.
 */
using CentralServer;

namespace Garvanex.Migration
{
    public interface ISourceDataProvider
    {
        void Fill();
    }
}
