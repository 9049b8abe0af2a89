/*
 * Post-delete handler with plain EventArgs, carrying no record details.
 */
using System;

namespace Once.Data.RuntimeControls
{
    public delegate void PostDeleteEventHandler(object sender,EventArgs e);
}
