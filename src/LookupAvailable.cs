using Veltevik.LogViewer.Common;

namespace Veltevik.Sql.IPAddress { public class LookupAvailable : IAddOn { } }
