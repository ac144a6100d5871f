/*
 * Factory that hands out the criteria, content, setting and external-user repositories.
 */
namespace RenroMex.Kernel.Repositories
{
	public interface ICommonRepositoryFactory
	{
		ICriteriaRepository CreateCriteriaRepository();
		IContentRepository CreateContentGateway();
		ISettingRepository CreateSettingGateway();
		IExternalUserRepository CreateExternalUserRepository();
	}
}
