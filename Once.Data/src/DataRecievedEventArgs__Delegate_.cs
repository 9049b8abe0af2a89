/*
 * Handler signature for a DataRecieved event, with sender and DataRecievedEventArgs.
 */
namespace Once.Data
{
    public delegate void DataRecieved(object sender,DataRecievedEventArgs e);
}
