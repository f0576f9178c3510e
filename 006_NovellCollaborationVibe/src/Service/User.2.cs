namespace Novell.Collaboration.Vibe.Service {
    using System;
    
    
    public partial class User {
    }
}
