namespace Alvivia.HotfixChecker
{
  //
  // Summary:
  //     Indicates the set of features that uniquely characterize and define a version
  //     of the Windows operating system.
  public enum ProductType
  {
    //
    // Summary:
    //     The installed Windows operating system is a client version.
    WorkStation = 0x01,
    //
    // Summary:
    //     The installed Windows operating system is a server version and is configured
    //     to be a domain controller.
    DomainController = 0x02,
    //
    // Summary:
    //     The installed Windows operating system is a server version and is not configured
    //     to be a Domain Controller.
    Server = 0x03,
  }
}
