/*
 * Defines the Validations enum, a list of named integer codes whose names describe failed checks
 * on contract data, such as contract numbers, registration numbers, dates, amounts and upload
 * rights. The members up to SETTLEMENT_NUMBER_CONTAINS_SPECIAL_CHARACTERS take their values by
 * position, running 0 to 68. Every later member is given an explicit value between 69 and 88,
 * written in no numeric order. The trailing comment on each line records the value the member ends
 * up with.
 */
namespace DataTypes
{
    /// <summary>
    /// No underlying type is named, so the members are int values, and casting a number outside the
    /// declared set still compiles without error.
    /// </summary>
    public enum Validations
    {
        /// <summary>
        /// The first member has no initializer, so it is 0, and each following member without one
        /// is one more than the member before it. Inserting a line anywhere in this implicit run
        /// renumbers every later implicit member, and their trailing comments would then be wrong.
        /// </summary>
        CONTRACT_TYPE_IS_BLANK_FOR_CONTRACT_NO, 					//0               
        CONTRACT_TYPE_IS_INVALID_FOR_CONTRACT_NO, 					//1     	  
        EXCHANGE_NO_IS_BLANK_FOR_CONTRACT_NO, 						//2   	  
        EXCHANGE_SEBI_NUMBER_IS_NOT_VALID_FOR_CONTRACT_NO, 			//3   	
        EXCHANGE_MAPIN_CODE_IS_BLANK_FOR_CONTRACT_NO, 				//4  		            
        INVALID_EXCHANGE_MAPIN_CODE_FOR_CONTRACT_NO, 				//5   		
        CONTRACT_NUMBER_IS_BLANK, 									//6  			
        CONTRACT_NUMBER_CANNOT_START_WITH_SLASH_INVALID_CONTRACT_NUMBER, 			//7  	
        CONTRACT_NO_SHOULD_NOT_CONTAIN_TWO_CONSECUTIVE_SLASH_INVALID_CONTRACT_NUMBER, //8 
        CONTRACT_NO_CANNOT_END_WITH_SLASH_INVALID_CONTRACT_NUMBER, 					 //9
        CONTRACT_NUMBER_IS_MORE_THAN_26_CHARACTERS_FOR_CONTRACT_NO, 				 //10
        SENDER_SEBI_REGISTRATION_NO_IS_BLANK, 										 //11
        INVALID_SENDER_SEBI_REGISTRATION_NO, 										 //12
        SENDER_SEBI_REGISTRATION_NO_SHOULD_BE_SAME_IN_ALL_CONTRACTS, 				 //13
        RECEIVER_SEBI_REG_NO_IS_BLANK, 												 //14
        RECEIVER_SEBI_REG_NO_IS_INVALID, 											 //15
        RECEIVER_SHOULD_BE_SAME_IN_ALL_CONTRACTS, 									 //16
        BROKER_SEBI_REG_NO_IS_INVALID_FOR_SELECTED_EXCHANGE_IN_CONTRACT_NO, 		 //17
        FUND_HOUSE_SEBI_NO_IS_BLANK_FOR_CONTRACT_NO, 								 //18
        INVALID_FUND_HOUSE_SEBI_NO_FOR_CONTRACT_NO, 								 //19
        CP_CODE_IS_BLANK, 															 //20
        CP_CODE_IS_INVALID_FOR_CONTRACT_NO, 										 //21
        FUND_HOUSE_MAPPING_IN_SCHEME_IS_INVALID_FOR_CONTRACT_NO, 					 //22
        RECEIVER_SEBI_REGI_NO_AND_CUSTODIAN_SEBI_NO_FROM_SCHEME_ARE_NOT_MATCHING_FOR_CONTRACT_NO, //23
        FUND_HOUSE_SEBI_NO_AND_FUNDHOUSE_IN_SCHEME_SELECTED_IS_NOT_SAME_FOR_CONTRACT_NO, //24
        CONTRACT_DESCRIPTOR_IS_BLANK_FOR_CONTRACT_NO, 								//25
        CONTRACT_DESCRIPTOR_IS_INVALID_FOR_CONTRACT_NO, 							//26
        INVALID_FILE_CREATED_DATE_FORMAT_FOR_CONTRACT_NO, 							//27
        INVALID_DATE_FORMAT_FOR_FILE_CREATED_DATE_FOR_CONTRACT_NO,					//28
        MESSAGE_PREPARATION_DATE_CANNOT_BE_GREATER_THAN_CURRENT_DATE_FOR_CONTRACT_NO,//29
        INVALID_TRADE_DATE_FORMAT_FOR_CONTRACT_NO,									//30
        INVALID_DATE_FORMAT_FOR_TRADE_DATE_FOR_CONTRACT_NO,							//31
        QUANTITY_IS_BLANK_FOR_CONTRACT_NO,											//32
        INVALID_FILE_FORMAT_FOR_CONTRACT_NO_QTY,									//33
        QUANTITY_IS_NOT_NUMERIC_FOR_CONTRACT_NO,									//34
        INVALID_FILE_FORMAT_FOR_CONTRACT_NO_AMT,									//35
        BROKERAGE_AMOUNT_SHOULD_BE_NUMERIC_VALUE_AND_CANNOT_BE_LESS_THAN_ZERO_FOR_CONTRACT_NO,//36
        SETTLEMENT_AMOUNT_SHOULD_BE_NUMERIC_VALUE_GREATER_THAN_ZERO_FOR_CONTRACT_NO,//37
        GROSS_AMOUNT_SHOULD_BE_NUMERIC_VALUE_GREATER_THAN_ZERO_FOR_CONTRACT_NO,		//38
        SERVICE_TAX_SHOULD_BE_NUMERIC_VALUE_AND_CANNOT_BE_LESS_THAN_ZERO_FOR_CONTRACT_NO,//39
        SECURITY_TAX_SHOULD_BE_NUMERIC_VALUE_AND_CANNOT_BE_LESS_THAN_ZERO_FOR_CONTRACT_NO,//40
        MARKET_PRICE_SHOULD_BE_NUMERIC_VALUE_GREATER_THAN_ZERO_FOR_CONTRACT_NO,		//41
        BUYSELL_IS_BLANK_FOR_CONTRACT_NO,											//42
        BUYSELL_IS_INVALID_FOR_CONTRACT_NO,											//43
        /// <summary>
        /// The implicit count reaches 44 here, as the trailing comment says; the space before the
        /// comma has no effect on the value.
        /// </summary>
        UPLOAD_IFN_515_RIGHTS ,														//44
        FUND_HOUSE_ID_IS_BLANK_FOR_CONTRACT_NO,										//45
        RECEIVER_SEBI_REGI_NO_AND_FUND_HOUSE_SEBI_NO_FROM_SCHEME_ARE_NOT_MATCHING_FOR_CONTRACT_NO,//46
        UNIQUE_FILE_ID_IS_BLANK_FOR_CONTRACT_NO,									//47
        CONTRACT_NOTE_ALREADY_UPLOADED_BY_BROKER,									//48
        FILE_INFORMATION_515_NOT_FOUND_FOR_CONTRACT_NO,								//49
        CONTRACT_DESCRIPTOR_DOESNOT_MATCH_WITH_THE_EXCHANGE_FOR_CONTRACT_NO,		//50
        SENDER_REFERENCE_NO_IS_BLANK_FOR_CONTRACT_NO,								//51
        SENDER_REF_NO_CANNOT_START_WITH_SLASH,										//52
        SENDER_REF_NO_SHOULD_NOT_CONTAIN_TWO_CONSECUTIVE_SLASHES,					//53
        SENDER_REF_NO_CANNOT_END_WITH_SLASH,										//54
        SENDER_REF_NO_LENGTH_CANNOT_BE_MORE_THAN_26_CHARACTERS,						//55
        INVALID_FILE_FORMAT_FOR_CONTRACT_NO_ACCREJ,									//56
        INVALID_REASON_CODE_FOR_CONTRACT_NO,										//57
        ORDER_TYPE_NOT_MATCHING_WITH_CONTRACT_NOTE_FOR_CONTRACT_NO,					//58
		CONTRACT_NOTE_ACKNOWLEDGEMENT_ALREADY_DONE_FOR_CONTRACT_NO,					//59
		CORRESPONDING_515_ENTRY_NOT_FOUND_FOR_CONTRACT_NO,							//60
		FILE_598_INFORMATION_NOT_FOUND_FOR_CONTRACT_NO, 							//61
		YOU_DO_NOT_HAVE_RIGHTS_TO_UPLOAD_IFN_598_MESSAGE,							//62

        /// <summary>
        /// The blank line above does not break the numbering, so this member continues from 62 and
        /// takes 63.
        /// </summary>
        INVALID_DATE_FORMAT_FOR_SETTLEMENT_DATE,									//63
        SETTLEMENT_DATE_SHOULD_BE_GREATER_THAN_OR_EQUAL_TO_TRADE_DATE,				//64
        SETTLEMENT_DATE_CANNOT_BE_GREATER_THAN_T1_TRADE_DATE,						//65
        INVALID_DELIVERY_TYPE_FOR_CONTRACT_NO,										//66
        SETTLEMENT_DATE_FALLS_ON_HOLIDAY,											//67
        /// <summary>
        /// This is the last implicitly numbered member, at 68. A new member added right after it
        /// without an initializer would get 69, the same value as
        /// CUSTODIAN_MAPPING_IN_THE_SCHEME_IS_INVALID_FOR_CONTRACT_NO. C# accepts that, and the two
        /// names would then share one value.
        /// </summary>
        SETTLEMENT_NUMBER_CONTAINS_SPECIAL_CHARACTERS,								//68
        /// <summary>
        /// From here on every member has an initializer, so reordering these lines changes no
        /// value. That is why 88 can appear before 72.
        /// </summary>
        TRADE_DATE_FALLS_ON_HOLIDAY=88,												//88
        RECONCILLIATION_CANNOT_BE_DONE_FOR_CONTRACT_NO=72,							//72
        FILE_548_INFORMATION_NOT_FOUND=73,											//73
        RECONCILLIATION_IS_ALREADY_DONE_FOR_CONTRACT_NO=77,							//77
        /// <summary>
        /// This explicit value follows straight on from the implicit run, which ends at 68.
        /// </summary>
        CUSTODIAN_MAPPING_IN_THE_SCHEME_IS_INVALID_FOR_CONTRACT_NO=69,				//69
        TRADE_PAYMENT_IS_BLANK=80,													//80
        TRADE_PAYMENT_IS_INVALID_FOR_CONTRACT_NO=71,								//71
        YOU_CANNOT_UPLOAD_RECONCILIATION_FOR_SCHEME_FOR_CONTRACT_NO=74,				//74
        INVALID_MAPPING_OF_EXCHANGE_OF_CUSTODIAN_FOR_CONTRACT_NO=76,				//76
        YOU_DO_NOT_HAVE_RIGHTS_TO_UPLOAD_IFN_548_C2B=78,							//78
        YOU_DO_NOT_HAVE_RIGHTS_TO_UPLOAD_IFN_548_C2I=79,							//79
        BROKER_SEBI_REG_NO_IS_INVALID_AS_SETTPARTY_FOR_SELECTED_EXCHANGE_IN_CONTRACT_NO=81,	//81
        /// <summary>
        /// This member has no trailing value comment, unlike the rest. Among 69 to 88, the values
        /// 70, 75 and 83 to 87 are not used. A member added after this one without an initializer
        /// would get 83.
        /// </summary>
        ISIN_INVALID=82
    }
}
