/*
 * Holds JavaScript source text, as C# string constants, for running inside a browser page. The
 * prelude routes alert and confirm to the host through window.external.SetAlertInfo and
 * window.external.Confirm, sets window.onerror to a handler that returns true so script errors are
 * treated as handled, and sets window.close to null. The helper script locates page elements by
 * CSS selector plus a substring key and then sets form values, clicks elements, evaluates
 * conditions or gathers values. AllJsFunction is the prelude followed by the helper script, so one
 * string installs both. The helpers call jQuery and IE's fireEvent, so they need jQuery loaded in
 * the page.
 */
using System;

using System.Windows.Forms;
using System.Web;
using System.Web.Security;
using System.Web.UI;


namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// Declares nothing but three string constants and has no instance state. Because they are
    /// internal const, the compiler copies their values into any code in this assembly that uses
    /// them.
    /// </summary>
    class JFunction
    {
        /// <summary>
        /// Prelude only, with no element helpers. The assignments at the end replace the page's own
        /// alert and confirm with the functions above. myConfirmFunction returns true only when the
        /// host's Confirm call returns a truthy value. opeError returning true marks each script
        /// error as handled. ieVerCheck labels the browser by testing for features in order; for
        /// example, a page that has document.all and addEventListener but no window.atob gets
        /// 'IE9'. ieVerCheck is defined here, but nothing else in this string calls it.
        /// </summary>
        internal const string BaseFunction = @"
                        function myAlertFunction(info){
                            window.external.SetAlertInfo(info);
                        }

                        function ieVerCheck(){
                            if (document.all && document.compatMode && !window.                                  XMLHttpRequest){
                                return 'IE6';
                            }else if (document.all && window.XMLHttpRequest && !document.querySelector) {
                                return 'IE7';
                            }else if (document.all && document.querySelector && !document.addEventListener) {
                                return 'IE8';
                            }else if (document.all && document.addEventListener && !window.atob) {
                                return 'IE9';
                            }else if (document.all && document.addEventListener && window.atob) {
                                return 'IE10';
                            }else if (!document.all) {
                                return 'IE11+ or not IE';
                            }else {
                                return '其他浏览器';
                            }
                        }

                        function myConfirmFunction(info)
                        {
                            if(window.external.Confirm(info))
                                return true;
                            else
                                return false;
                        }
                        function opeError(sMsg,sUrl,sLine)                      
                        {
                            return true;
                        }
                        window.alert = myAlertFunction;
                        window.confirm = myConfirmFunction;
                        window.close = null;
                        window.onerror = opeError;";
        /// <summary>
        /// The text is a literal copy of the BaseFunction prelude with ExternallJsFunction
        /// appended, so an edit to the prelude must be made in both constants. C# lets a constant
        /// refer to one declared later in the class, and because both parts are constants the
        /// joined text is built at compile time.
        /// </summary>
        internal const string AllJsFunction = @"
                        function myAlertFunction(info){
                            window.external.SetAlertInfo(info);
                        }

                        function ieVerCheck(){
                            if (document.all && document.compatMode && !window.                                  XMLHttpRequest){
                                return 'IE6';
                            }else if (document.all && window.XMLHttpRequest && !document.querySelector) {
                                return 'IE7';
                            }else if (document.all && document.querySelector && !document.addEventListener) {
                                return 'IE8';
                            }else if (document.all && document.addEventListener && !window.atob) {
                                return 'IE9';
                            }else if (document.all && document.addEventListener && window.atob) {
                                return 'IE10';
                            }else if (!document.all) {
                                return 'IE11+ or not IE';
                            }else {
                                return '其他浏览器';
                            }
                        }

                        function myConfirmFunction(info)
                        {
                            if(window.external.Confirm(info))
                                return true;
                            else
                                return false;
                        }
                        function opeError(sMsg,sUrl,sLine)                      
                        {
                            return true;
                        }
                        window.alert = myAlertFunction;
                        window.confirm = myConfirmFunction;
                        window.close = null;
                        window.onerror = opeError;" + ExternallJsFunction;
        /// <summary>
        /// Element lookup comes first. GetTrOfOpeIn can take the index-th keyed match of a second
        /// selector and walk up to the nearest TR or LI, the match itself included.
        /// GetHtmlElementsHasKeyAndInOneTr then keeps the selector matches that contain the key
        /// and, when a row was found, lie inside it. A match contains the key when its own
        /// outerHTML does, or, if it sits at or under an A, TR or LI, when that ancestor's
        /// outerHTML does. An empty key keeps every match. A negative index makes GatherValueHasKey
        /// join the values of all matches with '|', for example 'a|b'. JudgeFixedObj turns 'x&gt;1'
        /// into 'return x&gt;1;' and evaluates it as a function of thisObj, gatherValue and
        /// uploadValue.
        /// </summary>
        internal const string ExternallJsFunction = @"function SetTargetSelf(obj){
	                        if(obj==null || obj==undefined)
		                        return;
	                        try{
		                        var tar = jQuery(obj).attr('target');
		                        if(tar == null || tar=='' || tar.toUpperCase()=='_BLANK')
			                        jQuery(obj).attr('target','_self');
	                        }catch(e){
	                        }
	                        if(tagName==null || tagName==undefined)
		                        SetTargetSelf(obj.parentNode);
	                        else{
		                        var tagName = obj.tagName.toUpperCase();
		                        if(tagName!='A')
			                        SetTargetSelf(obj.parentNode);	
	                        }
                        }

                        function ReplacePro(obj,pro,newValue){
                            try{
	                            if(obj==null || obj==undefined)
		                            return;
	                            if(pro==null || pro==undefined || pro=='')
		                            return;
	                            jQuery(obj).attr(pro,newValue);
                            }catch(e){
                            }
                        }

                        function ReplaceEventMethod(obj,eventName,newMethodContent){
	                        try{
                                if(obj==null || obj==undefined)
		                            return;
	                            if(eventName==null || eventName==undefined || eventName=='')
		                            return;
	                            obj.onclick = null;//取消属性事件
	                            jQuery(obj).unbind(eventName);//取消jquery注册的事件
	                            try{ obj.detachEvent('on'+eventName); }catch(e){}//取消使用js动态绑定的事件
                                var curUrl = window.location.href;
                                if(curUrl!=null && curUrl!=undefined
                                    && curUrl.indexOf('taobao')>=0){
                                    YAHOO.util.Event.purgeElement(obj);//取消淘宝中使用yahoo框架注册的事件
                                }

	                            eval('var customFunction = function(){' + newMethodContent + '};');
	                            jQuery(obj).bind(eventName,customFunction);
                            }catch(e){
                            }
                        }

                        function GetHtmlElementsHasKey(cssSelector,key){
	                        var arrayObj = new Array();　//创建一个数组
	                        var objArray = jQuery(cssSelector);
	                        for(var i=0;i<objArray.length;i++){
		                        var tmp = objArray.get(i);
		                        if(HasKey(tmp,key))
			                        arrayObj.push(tmp);
	                        }
	                        return arrayObj;
                        }

                        function GetCheckBoxOrRadioValueByName(name,property){
	                        var objArr = document.getElementsByName(name);
	                        if(objArr.length==0)
		                        return null;
						    else
							    return GetCheckBoxOrRadioValue(objArr,property);
                        }

                        function GetCheckBoxOrRadioValue(objArr,property){
	                        var checkedValue='';	
	                        for(var i=0; i<objArr.length; i++){
		                        var tmp = objArr[i];
		                        if(jQuery(tmp).attr('checked')){
			                        var value = jQuery(tmp).attr(property);
			                        if(value=='on' && tmp.id!='')
				                        value = '#' + tmp.id;			
			                        if(checkedValue.length<=0)
				                        checkedValue = value;
			                        else
				                        checkedValue = checkedValue + '|' + value;
		                        }
	                        }
	                        if(checkedValue.length<=0)
		                        return null;
	                        else
		                        return checkedValue;
                        }

                        function GetParent(curobj,parentLevels){
	                        var parent = curobj.parentNode;
	                        if(parent == null)
		                        return null;
	                        else if(parentLevels <= 1)
		                        return parent;
	                        else
		                        return GetParent(parent,parentLevels-1);
                        }

                        function HasKeyFact(obj,key,qparent){
	                        if(obj==null || obj==undefined)
		                        return false;
	                        var tagName = obj.tagName.toUpperCase();
	                        if(tagName=='A' || tagName=='TR' || tagName=='LI' || !qparent){
		                        var html = obj.outerHTML;
		                        if(html!=null && html!=undefined && html.indexOf(key)>=0)
			                        return true;
		                        else
			                        return false;
	                        }
	                        else if(qparent){
		                        return HasKeyFact(obj.parentNode,key,qparent);
	                        }
                        }

                        function ParentInAOrTR(obj){
	                        if(obj==null || obj==undefined)
		                        return false;
                            if(obj.tagName==null || obj.tagName==undefined)
		                        return false;
	                        var tagName = obj.tagName.toUpperCase();
	                        if(tagName=='A' || tagName=='TR' || tagName=='LI')
		                        return true;
	                        else
		                        return ParentInAOrTR(obj.parentNode);
                        }

                        function HasKey(obj,key){
	                        if(obj==null || obj==undefined)
		                        return false;
                            if(key==null || key==undefined || key=='')
		                        return true;
	                        return HasKeyFact(obj,key,ParentInAOrTR(obj));
                        }

                        function SetCheckBoxOrRadioValue(name,valueStr,needReplacePro,proName,newValue,
                                            needReplaceMethod,replaceEventName, newMethodContent){
	                        var obj = document.getElementsByName(name);
	                        SetCheckBoxOrRadioValueInArr(obj,valueStr,needReplacePro,proName,newValue,
                                                                    needReplaceMethod,replaceEventName, newMethodContent);
                        }

                        function SetCheckBoxOrRadioValueInArr(arr,valueStr,needReplacePro,proName,newValue,
                                                                    needReplaceMethod,replaceEventName, newMethodContent){
                            if(arr.length==0)
		                        return;
	                        else if(arr.length==1){
		                        var tmpObj = arr[0];
		                        var tagName = tmpObj.tagName.toUpperCase();
		                        if(tagName!='INPUT')
			                        return;
		                        var type = jQuery(tmpObj).attr('type').toUpperCase();
		                        if(type!='RADIO' && type!='CHECKBOX')
			                        return;
                        		
		                        if(needReplacePro)
			                        ReplacePro(tmpObj,proName,newValue);
		                        if(needReplaceMethod)
			                        ReplaceEventMethod(tmpObj,replaceEventName,newMethodContent);

                                var id = jQuery(tmpObj).attr('id');
                                if(id!=null && id!=undefined){
                                    id = id.toUpperCase();    
                                }                            		

		                        if(valueStr.indexOf('#')>=0 && '#'+id==valueStr.toUpperCase()){
			                        jQuery(tmpObj).attr('checked','true');
		                        }
		                        else if(jQuery(tmpObj).attr('value').toUpperCase()==valueStr.toUpperCase()){
			                        jQuery(tmpObj).attr('checked','true');
		                        }
                                else if(id!=null && id!=undefined && id==valueStr.toUpperCase()){
                                    jQuery(tmpObj).attr('checked','true');
                                }
		                        else if(valueStr.toUpperCase()=='TRUE' || valueStr.toUpperCase()=='1')
			                        jQuery(tmpObj).attr('checked','true');
		                        else
			                        jQuery(tmpObj).attr('checked','');
		                        tmpObj.fireEvent('onclick');
		                        tmpObj.fireEvent('onchange');
	                        }else{
                                var find = false;
		                        for(var i=0; i<arr.length; i++){
			                        var tmp = arr[i];
			                        var tagName = tmp.tagName.toUpperCase();
			                        if(tagName!='INPUT')
				                        continue;
			                        var type = jQuery(tmp).attr('type').toUpperCase();
			                        if(type!='RADIO' && type!='CHECKBOX')
				                        continue;

                        			var id = jQuery(tmp).attr('id');
                                    if(id!=null && id!=undefined)
                                        id = id.toUpperCase();          

			                        if(needReplacePro)
				                        ReplacePro(tmp,proName,newValue);
			                        if(needReplaceMethod)
				                        ReplaceEventMethod(tmp,replaceEventName,newMethodContent);
                        			
			                        if(valueStr.indexOf('#')>=0 && '#'+id==valueStr.toUpperCase()){
                                        find = true;
				                        jQuery(tmp).attr('checked','true');
				                        tmp.fireEvent('onclick');
				                        tmp.fireEvent('onchange');
			                        }
			                        else if(jQuery(tmp).attr('value').toUpperCase()==valueStr.toUpperCase()){
                                        find = true;
				                        jQuery(tmp).attr('checked','true');
				                        tmp.fireEvent('onclick');
				                        tmp.fireEvent('onchange');
			                        }
                                    else if(id!=null && id!=undefined && id==valueStr.toUpperCase()){
                                        find = true;
				                        jQuery(tmp).attr('checked','true');
				                        tmp.fireEvent('onclick');
				                        tmp.fireEvent('onchange');
			                        }
			                        else if(valueStr.toUpperCase()=='CLEAR_ALL'){
                                        find = true;
                                        if(jQuery(tmp).attr('checked')!=''){
				                            jQuery(tmp).attr('checked','');
				                            tmp.fireEvent('onclick');
				                            tmp.fireEvent('onchange');
                                        }
			                        }
		                        }
                                
                                if(!find)
                                {
                                    for(var i=0; i<arr.length; i++)
                                    {
			                            var tmp = arr[i];
			                            var tagName = tmp.tagName.toUpperCase();
			                            if(tagName!='INPUT')
				                            continue;
			                            var type = jQuery(tmp).attr('type').toUpperCase();
			                            if(type!='RADIO' && type!='CHECKBOX')
				                            continue;
                                        if(valueStr.length>0 && tmp.outerHTML.indexOf(valueStr)>=0)
                                        {
                                            jQuery(tmp).attr('checked','true');
				                            tmp.fireEvent('onclick');
				                            tmp.fireEvent('onchange');
                                        }
                                    }
                                }                        
	                        }
                        }

                        function GetTrFromThisOrParent(curObj){
	                        if(curObj==null || curObj==undefined)
		                        return null;
	                        var tagName = curObj.tagName;
	                        if(tagName!=null && tagName!=undefined && (tagName.toUpperCase()=='TR' || tagName.toUpperCase()=='LI'))
		                        return curObj;
	                        else
		                        return GetTrFromThisOrParent(curObj.parentNode);
                        }

                        function GetParentTr(cssSelector,key,index){
	                        var hasKey = true;
	                        if(key==null || key==undefined || key=='')
		                        hasKey = false;
	                        var objArray = GetHtmlElementsHasKey(cssSelector,key);
	                        if(objArray.length<=0 || objArray.length <= index)
		                        return null;
	                        return GetTrFromThisOrParent(objArray[index]);
                        }

                        function GetTrOfOpeIn(cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr){
	                        var findInOneTr = true;
	                        if(cssOfOpeWhereInOneTr==null || cssOfOpeWhereInOneTr==undefined || cssOfOpeWhereInOneTr=='')
		                        findInOneTr = false;
	                        if(findInOneTr)
		                        return GetParentTr(cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr);
	                        else
		                        return null;
                        }

                        function IsChildOfTr(trObj,obj){
	                        if(trObj==null || trObj==undefined)
		                        return false;
	                        if(obj==null || obj==undefined)
		                        return false;
	                        if(trObj == obj){
		                        return true;
	                        }
	                        else
		                        return IsChildOfTr(trObj,obj.parentNode);
                        }

                        function GetHtmlElementsHasKeyAndInOneTr(cssSelector,key,trOfOpeIn){
	                        var objArray = GetHtmlElementsHasKey(cssSelector,key);
	                        if(trOfOpeIn==null || trOfOpeIn==undefined){
		                        return objArray;
                            }
	                        else{
		                        var newArray = new Array();　//创建一个数组
		                        for(var i=0;i<objArray.length;i++){
			                        var tmp = objArray[i];
			                        if(IsChildOfTr(trOfOpeIn,tmp))
				                        newArray.push(tmp);
		                        }
		                        return newArray;
	                        }
                        }

                        function AllObjHasSameName(arr){
							if(arr==null || arr==undefined)
								return true;
							if(arr.length==0){
								return true;
							}
							var tmp = arr[0];
							var radioname1 = jQuery(tmp).attr('name');
							var radioname2 = '';
							for(var i=1; i<arr.length; i++){
								tmp = arr[i];
								radioname2 = jQuery(tmp).attr('name');
								if(radioname1!=radioname2)
									return false;
							}
							return true;
						}                        

                        function InputValueHasKey(cssSelector,valueStr,isAllowNull,key,
		                    needReplacePro,proName,newValue,
		                    needReplaceMethod,replaceEventName, newMethodContent,
		                    cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr){
	                    try
	                    {
		                    var trOfOpeIn = GetTrOfOpeIn(cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr);
		                    var obj = GetHtmlElementsHasKeyAndInOneTr(cssSelector,key,trOfOpeIn);
		                    if(obj.length==0){
			                    return;
		                    }
		                    for(var i=0; i<obj.length; i++){
			                    var tmp = obj[i];
			                    if(needReplacePro)
				                    ReplacePro(tmp,proName,newValue);
			                    if(needReplaceMethod)
				                    ReplaceEventMethod(tmp,replaceEventName,newMethodContent);
                    			
			                    var tagName = tmp.tagName.toUpperCase();
			                    if(tagName=='INPUT'){
				                    var type = jQuery(tmp).attr('type').toUpperCase();
				                    if(type=='RADIO' || type=='CHECKBOX'){
					                    var radioname = jQuery(tmp).attr('name');
					                    if(radioname=='' || radioname==null || radioname==undefined || AllObjHasSameName(obj)==false)
						                    SetCheckBoxOrRadioValueInArr(obj,valueStr,needReplacePro,proName,newValue,
						                    needReplaceMethod,replaceEventName, newMethodContent);
					                    else
						                    SetCheckBoxOrRadioValue(radioname,valueStr,needReplacePro,proName,newValue,
						                    needReplaceMethod,replaceEventName, newMethodContent);
					                    return;
				                    }else{
					                    jQuery(tmp).attr('value',valueStr);
					                    tmp.fireEvent('onchange');
				                    }
			                    }else if(tagName == 'TEXTAREA'){
				                    jQuery(tmp).attr('value',valueStr);
				                    tmp.fireEvent('onchange');
			                    }else if(tagName == 'SELECT'){
				                    var childCss = ""option[value='"" + valueStr + ""']"";
				                    var chidren = jQuery(tmp).find(childCss);
				                    if(chidren.length>0){
					                    jQuery(tmp).attr('value',valueStr);
					                    tmp.fireEvent('onchange');
				                    }else{
					                    childCss = ""option:contains('"" + valueStr + ""')"";
					                    chidren = jQuery(tmp).find(childCss);
					                    if(chidren.length>0)
					                    {
						                    var child = chidren.get(0);
						                    jQuery(child).attr('selected','true');
						                    tmp.fireEvent('onchange');
					                    }else{
						                    if(isAllowNull)
						                    {
							                    tmp.selectedIndex=-1;
							                    tmp.fireEvent('onchange');
						                    }else{
							                    tmp.selectedIndex=0;
							                    tmp.fireEvent('onchange');
							                    if(jQuery(tmp).attr('value')==''){
								                    tmp.selectedIndex=1;
								                    tmp.fireEvent('onchange');
							                    }
						                    }
					                    }
				                    }
			                    }
		                    }
	                    }catch(e){
                            alert(e.description);
	                    }
                    }

                    function SetDisabled(cssSelector,boolValue){
	                    var obj = jQuery(cssSelector);
	                    if(obj.length>0){
		                    var tmp = obj.get(0);
		                    if(boolValue)
			                    tmp.disabled = boolValue;
		                    else
			                    tmp.disabled = false;
	                    }
                    }
                    
                    function GetDisabled(cssSelector){
	                    var obj = jQuery(cssSelector);
	                    if(obj.length==0)
		                    return true;
	                    else{
		                    var tmp = obj.get(0);
		                    return tmp.disabled;
	                    }
                    }

                    function IfTheSameDom(css1,css2){
	                    var obj1 = jQuery(css1);
	                    var obj2 = jQuery(css2);

	                    if(obj1.length==0)
		                    return false;
	                    if(obj2.length==0)
		                    return false;
                        
	                    var tmp1;
	                    var tmp2;
	                    for(var i=0; i<obj1.length; i++){
		                    tmp1=obj1.get(i);
		                    for(var j=0; j<obj2.length; j++){
			                    tmp2=obj2.get(j);
			                    if(tmp1==tmp2)
				                    return true;
		                    }
	                    }
	                    return false;
                    }

                    function GatherValueFromDom(tmp,objArray,gatherFromParent,parentLevels,pos,property,gatherAccordingIndex){
						if(gatherFromParent==true && parentLevels>=1)
		                    tmp = GetParent(tmp,parentLevels);
	                    if(tmp == null)
		                    return null;
	                    if(pos == 0)
		                    return tmp.innerText;
	                    else if(pos == 3)
		                    return tmp.innerHTML;
	                    else
	                    {
		                    if(property==null || property=='' || property==undefined)
			                    return null;
		                    var tagName = tmp.tagName.toUpperCase();
		                    if(tagName=='INPUT'){
			                    var type = jQuery(tmp).attr('type').toUpperCase();
			                    if((type=='RADIO' || type=='CHECKBOX') && !gatherAccordingIndex){
				                    var name = jQuery(tmp).attr('Name');
				                    if(name!=null && name!=undefined && name!='')
				                        return GetCheckBoxOrRadioValueByName(name,property);
									else
										return GetCheckBoxOrRadioValue(objArray,property);
			                    }
		                    }
		                    return jQuery(tmp).attr(property);
	                    }
                    }

                    function GatherValueHasKey(cssSelector,key,index,gatherFromParent,parentLevels, pos,property,
		                    cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr,gatherAccordingIndex)
                    {
	                    try
	                    {
		                    var trOfOpeIn = GetTrOfOpeIn(cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr);
		                    //if(trOfOpeIn!=null && trOfOpeIn!=undefined && index>0)
			                //    index=0;//从指定行中取第一个(传进来的index是所有满足条件的个数)
                            
		                    var objArray = GetHtmlElementsHasKeyAndInOneTr(cssSelector,key,trOfOpeIn);
		                    if(objArray.length<=0 || objArray.length <= index)
			                    return null;
		                    
		                    var tmp = null;
		                    var rs = '';
		                    if(index>=0){
			                    tmp = objArray[index];
			                    rs = GatherValueFromDom(tmp,objArray,gatherFromParent,parentLevels,pos,property,gatherAccordingIndex);
		                    }
                            else
                            {
                                //小于0，则一次性采集所有数据
								for(var j=0; j<objArray.length; j++){
									tmp = objArray[j];
									if(rs==null || rs.length==0)
										rs = GatherValueFromDom(tmp,objArray,gatherFromParent,parentLevels,pos,property,true);
									else
										rs = rs + '|' + GatherValueFromDom(tmp,objArray,gatherFromParent,parentLevels,pos,property,true);
								}
                            }
		                    return rs;
	                    }
	                    catch(e)
	                    {
                            return null;
	                    }
                    }

                    function JudgeFixedObj(obj,judgeCondition,gatherValue,uploadValue){
	                    if(judgeCondition==null)
		                    return true;
	                    if(judgeCondition.lastIndexOf(';')!=judgeCondition.length-1)
		                    judgeCondition = judgeCondition + ';';
	                    if(judgeCondition.indexOf('return')<0)
		                    judgeCondition = 'return ' + judgeCondition;
                    	
	                    eval('function judgeFunction(thisObj,gatherValue,uploadValue){' + judgeCondition + '}');
                	    var ret = judgeFunction(obj,gatherValue,uploadValue);
					    if(ret == undefined)
						    throw new Error('判断条件“' + judgeCondition + '”有误，不能执行');
				        return ret;
                    }

                    function Judge(judgeCondition,gatherValue,uploadValue,cssSelector,index,key,
                                        cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr)
                    {
						    if(gatherValue==null || gatherValue==undefined)
							    gatherValue='';
						    if(uploadValue==null || uploadValue==undefined)
							    uploadValue='';
						    if(judgeCondition=='' || judgeCondition==undefined)
							    judgeCondition=null;
						    if(cssSelector=='' || cssSelector==undefined)
							    cssSelector = null;

		                    if(cssSelector==null){
			                    return JudgeFixedObj(null,judgeCondition,gatherValue,uploadValue);
						    }
		                    else{
			                    var trOfOpeIn = GetTrOfOpeIn(cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr);
			                    //if(trOfOpeIn!=null && trOfOpeIn!=undefined)
				                //    index=0;//从指定行中取第一个(传进来的index是所有满足条件的个数)                        
			                    var objArray = GetHtmlElementsHasKeyAndInOneTr(cssSelector,key,trOfOpeIn);
			                    if(objArray.length>0){
				                    if(objArray.length <= index){
										    return JudgeFixedObj(null,judgeCondition,gatherValue,uploadValue);
									    }
									    else{
					                    return JudgeFixedObj(objArray[index],judgeCondition,gatherValue,uploadValue);
									    }
			                    }
							    else{
                                    return JudgeFixedObj(null,judgeCondition,gatherValue,uploadValue);
							    }
		                    }
                    }
                    
                    function ClickHtmlElementHasKey(cssSelector,index,key,
                        needReplacePro,proName,newValue,
                        needReplaceMethod,replaceEventName, newMethodContent,
                        cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr)
                    {
					    try
					    {
                            var trOfOpeIn = GetTrOfOpeIn(cssOfOpeWhereInOneTr,keyOfOpeWhereInOneTr,indexOfOpeWhereInOneTr);
                            //if(trOfOpeIn!=null && trOfOpeIn!=undefined)
                            //    index=0;//从指定行中取第一个(传进来的index是所有满足条件的个数)                        
					        var objArray = GetHtmlElementsHasKeyAndInOneTr(cssSelector,key,trOfOpeIn);
						    if(objArray.length>0){
							    if(objArray.length <= index)
								    return;
							    var obj = objArray[index];
							    SetTargetSelf(obj);
                                if(needReplacePro)
					                ReplacePro(obj,proName,newValue);
                                if(needReplaceMethod)
                                    ReplaceEventMethod(obj,replaceEventName,newMethodContent);
							    obj.click();
						    }
					    }
					    catch(e)
					    {
					    }
                    }

                    function GetHtmlElementCount(cssSelector,key,maxcount)
                    {
                        try{
                            var obj = jQuery(cssSelector);
                            var len = obj.length;
                            if(len<=0){
	                            return 0;
                            }
                            
                            if(maxcount>0 && len>maxcount){
                                obj = jQuery(cssSelector);
                                len = obj.length;
                                if(len<=0){
	                                return 0;
                                }
                            }
                            
                            if(key==null || key==undefined){
	                            return len;
                            }
                            else
	                            len =0;
                            for(var i=0; i<obj.length; i++){
	                            var tmp = obj.get(i);
	                            if(HasKey(tmp,key))
		                            len = len+1;
                            }
                            return len;
                        }catch (e) {
                            return 0;
                        }
                    }

                    function LTrim(str)
                    {
                        var i;
                        for(i=0;i<str.length;i++)
                        {
                            if(str.charAt(i)!=' '&&str.charAt(i)!=' ')break;
                        }
                        str=str.substring(i,str.length);
                        return str;
                    }
                    function RTrim(str)
                    {
                        var i;
                        for(i=str.length-1;i>=0;i--)
                        {
                            if(str.charAt(i)!=' '&&str.charAt(i)!=' ')break;
                        }
                        str=str.substring(0,i+1);
                        return str;
                    }
                    function Trim(str)
                    {
                        return LTrim(RTrim(str));
                    }

                    function GetPropertyValueFromChildDom(parentDom,propertyValue,property){
	                    if(property==null || property==undefined)
		                    return '';
	                    if(parentDom==null || parentDom==undefined)
		                    return '';

	                    var childElements = parentDom.getElementsByTagName('Option');
	                    if(childElements.length<=0)
		                    return '';

	                    for(var i=0; i<childElements.length; i++){
		                    var obj = childElements[i];
		                    var tmpValue = Trim((obj.getAttribute('value') || '').toUpperCase());
		                    if(tmpValue == propertyValue){
                                if(property.toUpperCase()=='INNERHTML'){
                                    return obj.innerHTML;
                                }
                                else if(property.toUpperCase()=='INNERTEXT'){
                                    return obj.innerText;
                                }
								else if(property.toUpperCase()=='OUTERTEXT'){
									return obj.outerText;
								}
                                else if(property.toUpperCase()=='OUTERHTML'){
                                    return obj.outerHTML;
                                }
                                else{
			                        return Trim(obj.getAttribute(property));
                                }
		                    }else{
			                    tmpValue = GetPropertyValueFromChildDom(obj,propertyValue,property);
			                    if(tmpValue!='')
				                    return tmpValue;
		                    }
	                    }
	                    return '';
                    }

                    function GetSelectOptionProperty(selectCss, selectValue,property){
	                    if(property==null || property==undefined)
		                    return '';

	                    var objArray = jQuery(selectCss);
	                    if(objArray.length<=0){
		                    return '';
	                    }
                    	
	                    if(selectValue==null || selectValue==undefined)
		                    selectValue = '';
                        selectValue = Trim(selectValue.toUpperCase());
                    	
	                    var obj = objArray.get(0);
	                    return GetPropertyValueFromChildDom(obj,selectValue,property);
                    }";
    }
}
