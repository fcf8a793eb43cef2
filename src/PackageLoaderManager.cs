/*
 * Looks up the download strategy row for a player level and checks each resource name in it
 * against the version manager's config, collecting the entries marked as needing an update.
 */
using System.Collections.Generic;
using Config;
using PrireLin.Managers;
using PrireLin.Managers.Helper;

public class PackageLoaderManager: ManagerTemplate<PackageLoaderManager>
{
	private PackageDownloadStrategyTbl _tpl;
	
	
	protected override void OnInit()
	{	
	}
	
	
	public bool CheckLVPackageDownload(int lv)
	{
		List<VersionVO> newPackagevoList = new List<VersionVO>();

		PackageDownloadStrategy data = GetStrategyByLvType( lv);
		
		foreach(string fileName in data.resList)
		{
			string filename = string.Empty;
			
			filename = "android_";
			filename+= fileName;

			
			DaltaVo.LogError("--------fileName-----------  "+fileName,string.Empty);
			
			// The config key is the resource name with an "android_" prefix; names with no entry
			// are skipped.
			if(VersionManager.instance.versionConfig.ContainsKey(filename))
			{
				VersionVO packagevo = VersionManager.instance.versionConfig[filename];
				if (packagevo.shouldUpdate)
				{
					newPackagevoList.Add(packagevo);
					DaltaVo.LogError("--------fileName-----11------  "+fileName,string.Empty);
				}
			}
		}
		
		return false;
	}
	
	private PackageDownloadStrategy GetStrategyByLvType(int lv)
	{
		// Matches only strategy type 1 at exactly this level; Find returns the first match, or
		// null.
		return _tpl.data.Find( e=> e.strategyType == 1 && e.lv == lv );
	}
	
	public bool CheckTaskPackageDownload(long taskId)
	{
		return false;
	}
	
	protected override void OnDispose()
	{	
	}
}
