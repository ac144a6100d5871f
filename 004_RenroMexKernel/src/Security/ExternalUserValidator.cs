/*
 * Checks WCF user name and password credentials against an external user repository, and signals
 * every rejection by throwing rather than by returning a value.
 */
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.ServiceModel;
using RenroMex.Kernel.Repositories;

namespace RenroMex.Kernel.Security
{
    public class ExternalUserValidator : UserNamePasswordValidator
    {
        public ExternalUserValidator(IExternalUserRepository repository)
        {
            ExternalUserRepository = repository;
        }

        private IExternalUserRepository ExternalUserRepository { get; set; }

        public override void Validate(string userName, string password)
        {
            // Missing credentials fail with SecurityTokenException before the repository is
            // consulted. A null repository and an unknown user both raise FaultException, and the
            // unknown-user message names the user.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                throw new SecurityTokenException("Username and password required.");
            }

            if (ExternalUserRepository == null)
            {
                throw new FaultException("Unable to connect to user repository.");
            }

            if (!ExternalUserRepository.IsKnownUser(userName, password))
            {
                throw new FaultException(string.Format("Wrong username ({0}) or password.", userName));
            }
        }
    }
}
