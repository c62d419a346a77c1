// Stand-in for ClickOnce's System.Deployment.Application, the host that deploys Booter: ClickOnce is
// not on these machines, and Mono's System.Deployment assembly holds no types. It reports that the
// program is not network-deployed, and holds only the members that Booter calls.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private static readonly ApplicationDeployment Current = new ApplicationDeployment();

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get
            {
                if (!IsNetworkDeployed)
                {
                    throw new InvalidOperationException("The program is not network-deployed.");
                }

                return Current;
            }
        }

        public bool IsFirstRun
        {
            get { return false; }
        }

        public bool CheckForUpdate()
        {
            throw new InvalidOperationException("The program is not network-deployed.");
        }

        public bool Update()
        {
            throw new InvalidOperationException("The program is not network-deployed.");
        }
    }
}
